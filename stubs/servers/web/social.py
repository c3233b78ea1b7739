# Stand-in for Feedly (cloud.feedly.com v3), the Facebook Graph API (graph.facebook.com), Twitter's REST API 1.1
# (api.twitter.com) and Windows Live (login.live.com tokens, apis.live.net OneDrive recent docs and calendar events).
# Each serves DATA/web/<host>/state.json and keeps its changes (read marks) there; tokens as in oauth.py.
import json, re, time, urllib.parse
import oauth


def state(req):
    return oauth.read(req, 'state.json', {})


def feedly_get(req, m):
    if not oauth.authorized(req, req.host):
        return oauth.UNAUTHORIZED
    s, what = state(req), m.group(1)
    if what == 'profile':
        return oauth.reply(s.get('profile', {}))
    if what == 'categories':
        return oauth.reply([{'id': 'user/%s/category/%s' % (s.get('profile', {}).get('id'), c), 'label': c} for c in s.get('categories', [])])
    stream = oauth.query(req).get('streamId', '').rpartition('/category/')[2]
    items = [e for e in s.get('entries', []) if e.get('unread', True) and (stream == 'global.all' or stream in e.get('categories', []))]
    return oauth.reply({'id': stream, 'items': items})


def feedly_markers(req, m):
    if not oauth.authorized(req, req.host):
        return oauth.UNAUTHORIZED
    marker, s = json.loads(req.rfile.read(int(req.headers.get('Content-Length') or 0))), state(req)
    cats = [c.rpartition('/category/')[2] for c in marker.get('categoryIds', [])]
    for e in s.get('entries', []):
        if e['id'] in marker.get('entryIds', []) or 'global.all' in cats or set(cats) & set(e.get('categories', [])):
            e['unread'] = marker.get('action') != 'markAsRead'
    oauth.write(req, 'state.json', s)
    return 200, b'', 'application/json'


def graph_error(message, code=190):
    return 400, json.dumps({'error': {'message': message, 'type': 'OAuthException', 'code': code}}).encode(), 'application/json'


def graph_get(req, m):
    if not oauth.authorized(req, req.host, 'access_token'):
        return graph_error('Error validating access token.')
    s = state(req)
    me = s.get('me', {})
    if m.group(1) == 'me':
        fields = oauth.query(req).get('fields')
        return oauth.reply({k: v for k, v in me.items() if fields is None or k in fields.split(',')})
    query = json.loads(oauth.query(req).get('q', '{}')).get('query1', '')
    if 'FROM profile_pic' in query:
        ids = re.findall(r'\d+|\w+', query.partition(' IN (')[2])
        return oauth.reply({'data': [p for p in s.get('pictures', []) if p['id'] in ids]})
    return oauth.reply({'data': [{'post_id': p['id']} for p in me.get('stream', {}).get('data', [])]})


def graph_post(req, m):
    args = oauth.form(req)
    req.query = urllib.parse.urlencode(args)
    if not oauth.authorized(req, req.host, 'access_token'):
        return graph_error('Error validating access token.')
    s, found = state(req), False
    for key, part in s.get('me', {}).items():
        for item in part.get('data', []) if isinstance(part, dict) else []:
            if item.get('id') == m.group(1):
                item.update({k: v for k, v in args.items() if k != 'access_token'})
                found = True
    oauth.write(req, 'state.json', s)
    return (200, b'true', 'application/json') if found else graph_error('Unknown object', 100)


def twitter(req, m):
    token = dict(re.findall(r'(\w+)="([^"]*)"', req.headers.get('Authorization', ''))).get('oauth_token')
    if urllib.parse.unquote(token or '') not in oauth.read(req, 'tokens.json', {}).get('access', {}):
        return 401, b'{"errors": [{"code": 89, "message": "Invalid or expired token."}]}', 'application/json'
    s = state(req)
    if m.group(1) == 'account/verify_credentials':
        return oauth.reply(s.get('user', {}))
    count = int(oauth.query(req).get('count', '20'))
    return oauth.reply(s.get('timeline', [])[:count])


def live(req, m):
    if not oauth.authorized(req, 'login.live.com'):
        return 401, b'{"error": {"code": "request_token_invalid"}}', 'application/json'
    if m.group(1) == 'skydrive/recent_docs':
        return oauth.reply({'data': state(req).get('recent_docs', [])})
    a = oauth.query(req)
    return oauth.reply({'data': [e for e in state(req).get('events', []) if a.get('start_time', '') <= e['start_time'] < a.get('end_time', '~')]})


ROUTES = [('POST', r'cloud\.feedly\.com', r'/v3/auth/token', oauth.token),
          ('GET', r'cloud\.feedly\.com', r'/v3/(profile|categories|streams/contents)', feedly_get),
          ('POST', r'cloud\.feedly\.com', r'/v3/markers', feedly_markers),
          ('GET', r'graph\.facebook\.com', r'/(me|fql)', graph_get),
          ('POST', r'graph\.facebook\.com', r'/([\w.-]+)', graph_post),
          ('GET', r'api\.twitter\.com', r'/1\.1/(account/verify_credentials|statuses/home_timeline)\.json', twitter),
          ('POST', r'login\.live\.com', r'/oauth20_token\.srf', oauth.token),
          ('GET', r'apis\.live\.net', r'/v5\.0/me/(skydrive/recent_docs|events)', live)]
