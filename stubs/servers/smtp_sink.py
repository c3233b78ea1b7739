# Stand-in for the accounts' outgoing SMTP servers: accepts mail on 127.0.0.1:25 and 587 (plain, STARTTLS offered)
# and 465 (implicit TLS), checks AUTH PLAIN/LOGIN against the test users, and stores each message as DATA/smtp/*.eml
# with the envelope in X-Envelope-From / X-Envelope-To headers.
import asyncio, os, ssl, sys, time
from aiosmtpd.smtp import SMTP, AuthResult

DATA = sys.argv[1]
OUT = os.path.join(DATA, 'smtp')


def users():
    with open(os.path.join(DATA, 'users')) as f:
        return dict(line.strip().split(':{PLAIN}', 1) for line in f if ':{PLAIN}' in line)


def authenticator(server, session, envelope, mechanism, auth_data):
    login, password = auth_data.login.decode(), auth_data.password.decode()
    ok = users().get(login) == password
    return AuthResult(success=ok, handled=False, auth_data=auth_data)


class Sink:
    async def handle_DATA(self, server, session, envelope):
        head = 'X-Envelope-From: %s\r\nX-Envelope-To: %s\r\n' % (envelope.mail_from, ', '.join(envelope.rcpt_tos))
        name = os.path.join(OUT, '%d.eml' % time.time_ns())
        with open(name + '.tmp', 'wb') as f:
            f.write(head.encode() + envelope.original_content)
        os.rename(name + '.tmp', name)
        return '250 OK stored'


async def main():
    tls = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
    tls.load_cert_chain(os.path.join(DATA, 'tls/server.crt'), os.path.join(DATA, 'tls/server.key'))
    loop = asyncio.get_running_loop()
    for port, starttls, implicit in ((25, tls, None), (587, tls, None), (465, None, tls)):
        await loop.create_server(lambda s=starttls: SMTP(Sink(), hostname='localhost', tls_context=s, auth_required=False,
                                                          auth_require_tls=False, authenticator=authenticator),
                                 '127.0.0.1', port, ssl=implicit)
    await asyncio.Event().wait()

asyncio.run(main())
