# Stand-in for the CYVIDOR translations strings server (strings-server.example/CYVIDORStrings/): PostChangesStandalone
# stores each uploaded file under DATA/web/strings-server.example/CYVIDORStrings/, from where it is then served.
import email, email.policy, os


def post_changes(req, m):
    body = req.rfile.read(int(req.headers.get('Content-Length') or 0))
    head = 'Content-Type: %s\r\n\r\n' % req.headers.get('Content-Type', '')
    msg = email.message_from_bytes(head.encode() + body, policy=email.policy.HTTP)
    folder = os.path.join(req.data, 'CYVIDORStrings')
    os.makedirs(folder, exist_ok=True)
    saved = []
    for part in msg.iter_parts() if msg.is_multipart() else []:
        name = os.path.basename((part.get_filename() or '').replace('\\', '/'))
        if name:
            with open(os.path.join(folder, name), 'wb') as f:
                f.write(part.get_payload(decode=True))
            saved.append(name)
    return (200, ('stored %s\n' % ' '.join(saved)).encode(), 'text/plain') if saved else (400, b'no file\n', 'text/plain')


ROUTES = [('POST', r'strings-server\.example', r'/CYVIDORStrings/PostChangesStandalone', post_changes)]
