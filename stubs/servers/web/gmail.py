# Stand-in for Gmail's unread-mail Atom feed (mail.google.com/mail/feed/atom[/label] and /a/<domain>/feed/atom[/label]):
# logs in to the user's mailbox on the local Dovecot with the request's basic auth and lists its unread mail.
import base64, email, email.policy, email.utils, imaplib, re, time, urllib.parse
from xml.sax.saxutils import escape, quoteattr

CHALLENGE = (401, b'unauthorized\n', 'text/plain', {'WWW-Authenticate': 'Basic realm="New mail feed"'})


def iso(t):
    return time.strftime('%Y-%m-%dT%H:%M:%SZ', time.gmtime(t))


def entry(user, uid, raw):
    msg = email.message_from_bytes(raw, policy=email.policy.default)
    body = msg.get_body(('plain', 'html'))
    text = body.get_content() if body else ''
    text = re.sub(r'<[^>]*>', ' ', text) if body and body.get_content_subtype() == 'html' else text
    name, addr = email.utils.parseaddr(str(msg.get('From', '')))
    date = email.utils.parsedate_to_datetime(msg['Date']).timestamp() if msg['Date'] else time.time()
    link = 'https://mail.google.com/mail?account_id=%s&message_id=%x&view=conv&extsrc=atom' % (user, int(uid))
    return ('<entry>\n<title>%s</title>\n<summary>%s</summary>\n<link rel="alternate" href=%s type="text/html" />\n'
            '<modified>%s</modified>\n<issued>%s</issued>\n<id>tag:gmail.google.com,2004:%s</id>\n'
            '<author>\n<name>%s</name>\n<email>%s</email>\n</author>\n</entry>\n') % (
        escape(str(msg.get('Subject', ''))), escape(' '.join(text.split())[:200]), quoteattr(link),
        iso(date), iso(date), uid.decode(), escape(name or addr), escape(addr))


def feed(req, m):
    auth = req.headers.get('Authorization', '')
    if not auth.startswith('Basic '):
        return CHALLENGE
    user, _, password = base64.b64decode(auth[6:]).decode().partition(':')
    if m.group('domain') and '@' not in user:
        user += '@' + m.group('domain')
    label = urllib.parse.unquote(m.group('label') or '')
    imap = imaplib.IMAP4('127.0.0.1', 143)
    try:
        imap.login(user, password)
    except imaplib.IMAP4.error:
        return CHALLENGE
    try:
        ok, _ = imap.select('"%s"' % (label or 'INBOX'), readonly=True)
        uids = imap.uid('SEARCH', 'UNSEEN')[1][0].split() if ok == 'OK' else []
        entries = [entry(user, u, imap.uid('FETCH', u, '(BODY.PEEK[])')[1][0][1]) for u in reversed(uids[-20:])]
    finally:
        imap.logout()
    title = "Gmail - Label '%s' for %s" % (label, user) if label else 'Gmail - Inbox for %s' % user
    xml = ('<?xml version="1.0" encoding="UTF-8"?>\n<feed version="0.3" xmlns="http://purl.org/atom/ns#">\n'
           '<title>%s</title>\n<tagline>New messages in your Gmail Inbox</tagline>\n<fullcount>%d</fullcount>\n'
           '<link rel="alternate" href="https://mail.google.com/mail" type="text/html" />\n<modified>%s</modified>\n'
           '%s</feed>\n') % (escape(title), len(uids), iso(time.time()), ''.join(entries))
    return 200, xml.encode(), 'application/atom+xml; charset=UTF-8'


ROUTES = [('GET', r'mail\.google\.com', r'/(?:mail|a/(?P<domain>[^/]+))/feed/atom(?:/(?P<label>.+?))?/?', feed)]
