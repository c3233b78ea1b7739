# Shared by the web stand-in's OAuth services: tokens, codes and refresh tokens in DATA/web/<token host>/tokens.json
# ({"codes": [...], "refresh": [...], "access": {token: expiry epoch}}), exchanged, refreshed and checked here.
import json, os, secrets, time, urllib.parse


def load(req, host):
    path = os.path.join(os.path.dirname(req.data), host, 'tokens.json')
    try:
        with open(path) as f:
            return path, json.load(f)
    except OSError:
        return path, {}


def save(path, state):
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, 'w') as f:
        json.dump(state, f, indent=1)


def query(req):
    return {k: v[0] for k, v in urllib.parse.parse_qs(req.query).items()}


def form(req):
    body = req.rfile.read(int(req.headers.get('Content-Length') or 0)).decode()
    return {k: v[0] for k, v in urllib.parse.parse_qs(body + '&' + req.query).items()}


def token(req, m):
    """The token endpoint: authorization_code (a code listed in "codes") or refresh_token (one listed in "refresh")."""
    args = form(req)
    path, state = load(req, req.host)
    grant = args.get('grant_type')
    if grant == 'authorization_code' and args.get('code') in state.get('codes', []):
        state['codes'].remove(args['code'])
        refresh = secrets.token_hex(8)
        state.setdefault('refresh', []).append(refresh)
    elif grant == 'refresh_token' and args.get('refresh_token') in state.get('refresh', []):
        refresh = None
    else:
        return 400, b'{"error": "invalid_grant"}', 'application/json'
    access = secrets.token_hex(8)
    state.setdefault('access', {})[access] = time.time() + 3600
    save(path, state)
    answer = {'access_token': access, 'token_type': 'Bearer', 'expires_in': 3600, 'id': state.get('user', 'user1')}
    if refresh:
        answer['refresh_token'] = refresh
    return 200, json.dumps(answer).encode(), 'application/json'


def authorized(req, host, query_name=None):
    """True when the request carries an access token (Authorization header or the query_name parameter) that host issued."""
    auth = req.headers.get('Authorization', '')
    value = auth.split(' ', 1)[1] if ' ' in auth else None
    if query_name:
        value = urllib.parse.parse_qs(req.query).get(query_name, [value])[0]
    expiry = load(req, host)[1].get('access', {}).get(value)
    return expiry is not None and expiry > time.time()


UNAUTHORIZED = (401, b'{"error": "invalid_token"}', 'application/json')


def read(req, name, default=None):
    try:
        with open(os.path.normpath(os.path.join(req.data, name))) as f:
            return json.load(f)
    except OSError:
        return default


def write(req, name, value):
    save(os.path.join(req.data, name), value)


def reply(value):
    return 200, json.dumps(value).encode(), 'application/json'
