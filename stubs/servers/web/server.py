# Stand-in for the web services the program calls (Google, Facebook, Feedly, Twitter, Live, the update server at
# gmailnotifier.pro/update/, the translations strings server, RSS/Atom feeds): HTTPS on 443 and HTTP on 80 for their
# real host names. Requests go through ROUTES (one module per service adds its own); anything else is served as a
# file from DATA/web/<host>/<path>, which tests and people fill.
import http.server, mimetypes, os, re, ssl, sys, threading

DATA = sys.argv[1]
MODULES = ['gmail', 'strings', 'google', 'social']
ROUTES = []   # (method, host regex, path regex, handler(req, match)) -> (status, body bytes, content type[, headers])
for name in MODULES:
    ROUTES += __import__(name).ROUTES
mimetypes.add_type('application/rss+xml', '.rss')
mimetypes.add_type('application/atom+xml', '.atom')


def static(req, m):
    root = req.data
    path = os.path.normpath(os.path.join(root, req.path_only.lstrip('/')))
    if not path.startswith(root + os.sep) or not os.path.isfile(path):
        return 404, b'not found\n', 'text/plain'
    with open(path, 'rb') as f:
        return 200, f.read(), mimetypes.guess_type(path)[0] or 'application/octet-stream'


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'
    timeout = 60

    def handle_any(self):
        self.host = (self.headers.get('Host') or 'localhost').split(':')[0].lower()
        self.path_only, _, self.query = self.path.partition('?')
        self.data = os.path.join(DATA, 'web', self.host)
        result = None
        for method, host, path, fn in ROUTES:
            m = re.fullmatch(path, self.path_only)
            if method == self.command and re.fullmatch(host, self.host) and m:
                result = fn(self, m)
                break
        else:
            result = static(self, None) if self.command in ('GET', 'HEAD') else (405, b'not allowed\n', 'text/plain')
        status, body, ctype = result[:3]
        self.send_response(status)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        for k, v in (result[3] if len(result) > 3 else {}).items():
            self.send_header(k, v)
        self.end_headers()
        if self.command != 'HEAD':
            self.wfile.write(body)

    do_GET = do_HEAD = do_POST = do_PUT = do_DELETE = handle_any


class TlsServer(http.server.ThreadingHTTPServer):
    def finish_request(self, request, address):
        super().finish_request(self.tls.wrap_socket(request, server_side=True), address)


ctx = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
ctx.load_cert_chain(os.path.join(DATA, 'tls/server.crt'), os.path.join(DATA, 'tls/server.key'))
TlsServer.tls = ctx
threading.Thread(target=http.server.ThreadingHTTPServer(('127.0.0.1', 80), Handler).serve_forever, daemon=True).start()
TlsServer(('127.0.0.1', 443), Handler).serve_forever()
