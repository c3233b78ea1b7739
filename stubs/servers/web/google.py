# Stand-in for Google's web services: OAuth token endpoint (accounts.google.com), Calendar v3 events and calendar list
# and Drive v2 files.list (www.googleapis.com, bearer tokens), ClientLogin, Google Reader API, TokenAuth and the
# Google+ pages behind its cookie, Google News RSS. State: DATA/web/<host>/*.json, calendar/<id>.json, news/*.rss.
import json, os, secrets, urllib.parse
from html import escape
import oauth

TOKENS = 'accounts.google.com'


def events(req, m):
    if not oauth.authorized(req, TOKENS):
        return oauth.UNAUTHORIZED
    cal = oauth.read(req, 'calendar/%s.json' % urllib.parse.unquote(m.group(1)))
    if cal is None:
        return 404, b'{"error": "notFound"}', 'application/json'
    a = oauth.query(req)
    start = lambda e: e['start'].get('dateTime') or e['start'].get('date')
    cal['items'] = sorted([e for e in cal.get('items', []) if a.get('timeMin', '') <= start(e) < a.get('timeMax', '~')], key=start)
    return oauth.reply(cal)


def calendar_list(req, m):
    if not oauth.authorized(req, TOKENS):
        return oauth.UNAUTHORIZED
    folder = os.path.join(req.data, 'calendar')
    names = sorted(n[:-5] for n in os.listdir(folder) if n.endswith('.json')) if os.path.isdir(folder) else []
    return oauth.reply({'items': [{'id': n, 'summary': oauth.read(req, 'calendar/%s.json' % n).get('summary', n)} for n in names]})


def drive_files(req, m):
    if not oauth.authorized(req, TOKENS):
        return oauth.UNAUTHORIZED
    return oauth.reply({'items': oauth.read(req, 'drive/files.json', [])})


def client_login(req, m):
    args = oauth.form(req)
    users = open(os.path.join(os.path.dirname(os.path.dirname(req.data)), 'users')).read().split()
    if '%s:{PLAIN}%s' % (args.get('Email'), args.get('Passwd')) not in users:
        return 403, b'Error=BadAuthentication\n', 'text/plain'
    auth = secrets.token_hex(8)
    sessions = oauth.read(req, 'sessions.json', {})
    sessions[auth] = args['Email']
    oauth.write(req, 'sessions.json', sessions)
    return 200, ('SID=%s\nLSID=%s\nAuth=%s\n' % (auth, auth, auth)).encode(), 'text/plain'


def user_of(req, value):
    return oauth.read(req, '../www.google.com/sessions.json', {}).get(value)


def mail_session(req, m):
    sid = oauth.form(req).get('sidt')
    return (200, b'', 'text/plain', {'Set-Cookie': 'GX=' + sid}) if user_of(req, sid) else (403, b'', 'text/plain')


def token_auth(req, m):
    a = oauth.query(req)
    sid = a.get('auth', '').partition('GX=')[2]
    if not user_of(req, sid):
        return 403, b'bad auth\n', 'text/plain'
    return 302, b'moved\n', 'text/plain', {'Location': a.get('continue', '/'), 'Set-Cookie': 'SID=%s; Domain=.google.com; Path=/' % sid}


def plus(req, m):
    cookie = dict(c.strip().split('=', 1) for c in req.headers.get('Cookie', '').split(';') if '=' in c)
    if not user_of(req, cookie.get('SID')):
        return 200, b'<html><body>:Prompt sign in</body></html>', 'text/html'
    # the program reads a title from a span without plain spaces, so the text's spaces go out as no-break spaces
    items = ''.join('<li class="n"><a href="%s">x</a><span><span>%s</span></span></li>\n' % (escape(n.get('link', '')), escape(n['text']).replace(' ', '\u00a0'))
                    for n in oauth.read(req, 'notifications.json', []))
    return 200, ('<html><body><ul><li>Home<li>Profile<li>Stream\n%s</ul></body></html>' % items).encode(), 'text/html'


def reader_auth(req):
    return user_of(req, req.headers.get('Authorization', '').rpartition('auth=')[2])


def reader_stream(req, m):
    if not reader_auth(req):
        return 401, b'', 'text/plain'
    stream, xt = urllib.parse.unquote(m.group(1)), oauth.query(req).get('xt')
    items = [i for i in oauth.read(req, 'reader.json', {}).get('items', []) if xt not in i.get('categories', [])
             and (stream.endswith('/reading-list') or stream.replace('user/-/', '') in [c.split('/', 1)[1] for c in i.get('categories', [])])]
    return oauth.reply({'title': 'Reading list', 'items': items})


def reader_edit(req, m):
    if not reader_auth(req):
        return 401, b'', 'text/plain'
    args, state = oauth.form(req), oauth.read(req, 'reader.json', {})
    for i in state.get('items', []):
        cats = i.setdefault('categories', [])
        if m.group(1) == 'mark-all-as-read' or i['id'] == args.get('i'):
            tag = args.get('a') or args.get('r') or 'user/-/state/com.google/read'
            if 'r' in args and tag in cats:
                cats.remove(tag)
            elif 'r' not in args and tag not in cats:
                cats.append(tag)
    oauth.write(req, 'reader.json', state)
    return 200, b'OK', 'text/plain'


def reader_get(req, m):
    if not reader_auth(req):
        return 401, b'', 'text/plain'
    if m.group(1) == 'token':
        return 200, secrets.token_hex(8).encode(), 'text/plain'
    return oauth.reply({'tags': [{'id': 'user/1/label/' + t} for t in oauth.read(req, 'reader.json', {}).get('tags', [])]})


def news(req, m):
    a = oauth.query(req)
    name = 'news/%s%s.rss' % (a.get('ned', 'us'), '_' + a['topic'] if a.get('topic') else '')
    path = os.path.join(req.data, name)
    if not os.path.isfile(path):
        return 404, b'not found\n', 'text/plain'
    return 200, open(path, 'rb').read(), 'application/rss+xml'


ROUTES = [('POST', r'accounts\.google\.com', r'/o/oauth2/token', oauth.token),
          ('GET', r'www\.googleapis\.com', r'/calendar/v3/calendars/([^/]+)/events', events),
          ('GET', r'www\.googleapis\.com', r'/calendar/v3/users/me/calendarList', calendar_list),
          ('GET', r'www\.googleapis\.com', r'/drive/v2/files', drive_files),
          ('POST', r'www\.google\.com', r'/accounts/ClientLogin', client_login),
          ('POST', r'mail\.google\.com', r'/mail/', mail_session),
          ('GET', r'(www\.)?google\.com', r'/accounts/TokenAuth', token_auth),
          ('GET', r'plus\.google\.com', r'/(stream)?', plus),
          ('GET', r'www\.google\.com', r'/reader/api/0/stream/contents/(.+)', reader_stream),
          ('POST', r'www\.google\.com', r'/reader/api/0/(edit-tag|mark-all-as-read)', reader_edit),
          ('GET', r'www\.google\.com', r'/reader/api/0/(token|tag/list)', reader_get),
          ('GET', r'news\.google\.com', r'/news', news)]
