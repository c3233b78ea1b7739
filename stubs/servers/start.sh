#!/bin/bash
# Stand-in for the outside servers the program talks to: starts Dovecot (IMAP/POP3), the SMTP sink and the web
# stand-in on this machine, maps the services' host names to 127.0.0.1 and makes a local CA that the system and
# Mono trust. Run as root; safe to run again (restarts the servers). Users, ports and folders: README.md.
set -euo pipefail
HERE=$(cd "$(dirname "$0")" && pwd)
D=/var/lib/gmnservers RUN=/run/gmnservers PY=/usr/bin/python3
USERS="test@example.com test@gmail.com test@yahoo.com test@outlook.com"   # password of each: test
HOSTS="imap.gmail.com imap.mail.yahoo.com imap-mail.outlook.com pop3.live.com smtp.gmail.com smtp.mail.yahoo.com
 smtp-mail.outlook.com smtp.live.com mail.google.com www.google.com accounts.google.com plus.google.com
 www.googleapis.com graph.facebook.com www.facebook.com cloud.feedly.com api.twitter.com apis.live.net login.live.com
 news.google.com strings-server.example gmailnotifier.pro"
PORTS="143 993 110 995 25 587 465 80 443"

# Packages (apt-get update only when the lists lack them)
need=()
for p in dovecot-imapd dovecot-pop3d python3 python3-aiosmtpd openssl ca-certificates; do
    dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q "ok installed" || need+=("$p")
done
if ((${#need[@]})); then
    export DEBIAN_FRONTEND=noninteractive
    if [ ! -e /usr/sbin/policy-rc.d ]; then   # keep the package from starting its own Dovecot
        printf '#!/bin/sh\nexit 101\n' > /usr/sbin/policy-rc.d && chmod +x /usr/sbin/policy-rc.d
        trap 'rm -f /usr/sbin/policy-rc.d' EXIT
    fi
    apt="apt-get -q -y -o DPkg::Lock::Timeout=600"
    $apt install "${need[@]}" || { $apt update && $apt install "${need[@]}"; }
    rm -f /usr/sbin/policy-rc.d; trap - EXIT
fi

mkdir -p "$D"/{mail,smtp,web,tls} "$RUN"
chown mail:mail "$D/mail"
for u in $USERS; do echo "$u:{PLAIN}test"; done > "$D/users"

# Local CA and a server certificate naming every host
cd "$D/tls"
[ -s ca.crt ] || openssl req -x509 -new -nodes -newkey rsa:2048 -keyout ca.key -out ca.crt -days 3650 \
    -subj "/CN=gmnservers local CA" -addext "basicConstraints=critical,CA:TRUE" -addext "keyUsage=critical,keyCertSign,cRLSign" 2>/dev/null
SAN="DNS:localhost,$(printf 'DNS:%s,' $HOSTS)IP:127.0.0.1"
if [ "$(cat server.san 2>/dev/null)" != "$SAN" ] || [ ! -s server.crt ]; then
    openssl req -new -nodes -newkey rsa:2048 -keyout server.key -out server.csr -subj "/CN=localhost" 2>/dev/null
    openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -out server.crt -days 825 \
        -extfile <(printf 'subjectAltName=%s\nextendedKeyUsage=serverAuth\n' "$SAN") 2>/dev/null
    echo "$SAN" > server.san
fi
if ! cmp -s ca.crt /usr/local/share/ca-certificates/gmnservers-ca.crt; then
    cp ca.crt /usr/local/share/ca-certificates/gmnservers-ca.crt
    update-ca-certificates > /dev/null
fi
if command -v cert-sync > /dev/null; then cert-sync --quiet /etc/ssl/certs/ca-certificates.crt; fi

# Host names -> 127.0.0.1 (lines marked "# gmnservers" are replaced on each run)
{ grep -v '# gmnservers$' /etc/hosts || true; for h in $HOSTS; do echo "127.0.0.1 $h # gmnservers"; done; } > "$RUN/hosts"
cat "$RUN/hosts" > /etc/hosts

# Dovecot: plain IMAP/POP3 on 143/110, implicit TLS on 993/995
cat > "$D/dovecot.conf" <<CONF
instance_name = gmnservers
base_dir = $RUN/dovecot
state_dir = $D/dovecot-state
log_path = $D/dovecot.log
protocols = imap pop3
listen = 127.0.0.1
ssl = yes
ssl_cert = <$D/tls/server.crt
ssl_key = <$D/tls/server.key
disable_plaintext_auth = no
auth_mechanisms = plain login
first_valid_uid = 8
mail_location = maildir:$D/mail/%u
pop3_uidl_format = %08Xu%08Xv
# the tests and the program keep several sessions per user open at once
mail_max_userip_connections = 200
passdb {
  driver = passwd-file
  args = scheme=PLAIN $D/users
}
userdb {
  driver = static
  args = uid=mail gid=mail home=$D/mail/%u
}
namespace inbox {
  inbox = yes
  separator = /
  mailbox Drafts {
    auto = subscribe
    special_use = \Drafts
  }
  mailbox Sent {
    auto = subscribe
    special_use = \Sent
  }
  mailbox Junk {
    auto = subscribe
    special_use = \Junk
  }
  mailbox Trash {
    auto = subscribe
    special_use = \Trash
  }
}
service imap-login {
  inet_listener imap {
    port = 143
  }
  inet_listener imaps {
    port = 993
    ssl = yes
  }
}
service pop3-login {
  inet_listener pop3 {
    port = 110
  }
  inet_listener pop3s {
    port = 995
    ssl = yes
  }
}
CONF
mkdir -p "$D/dovecot-state"
if [ -s "$RUN/dovecot/master.pid" ] && kill -0 "$(cat "$RUN/dovecot/master.pid")" 2>/dev/null; then
    dovecot -c "$D/dovecot.conf" stop
    while kill -0 "$(cat "$RUN/dovecot/master.pid" 2>/dev/null)" 2>/dev/null; do sleep 0.2; done
fi
dovecot -c "$D/dovecot.conf" < /dev/null > /dev/null 2>> "$D/dovecot.log" || { tail -3 "$D/dovecot.log" >&2; exit 1; }

# Python servers (Debian's python3), each restarted if it runs
start_py() {
    local name=$1 script=$2
    # stop the one running, whichever checkout it was started from
    pkill -f "stubs/servers/${script#$HERE/}" && while pgrep -f "stubs/servers/${script#$HERE/}" > /dev/null; do sleep 0.1; done
    setsid nohup "$PY" "$script" "$D" > "$D/$name.log" 2>&1 < /dev/null &
    echo $! > "$RUN/$name.pid"
}
start_py smtp "$HERE/smtp_sink.py"
start_py web "$HERE/web/server.py"

for p in $PORTS; do
    for i in $(seq 100); do (exec 3<> "/dev/tcp/127.0.0.1/$p") 2> /dev/null && break; sleep 0.2; done
    (exec 3<> "/dev/tcp/127.0.0.1/$p") 2> /dev/null || { echo "gmnservers: port $p does not answer (logs in $D)" >&2; exit 1; }
done
for n in smtp web; do
    kill -0 "$(cat "$RUN/$n.pid")" 2> /dev/null || { tail -3 "$D/$n.log" >&2; exit 1; }
done
echo "gmnservers: IMAP 143/993, POP3 110/995, SMTP 25/587/465, web 80/443 running; data in $D"
