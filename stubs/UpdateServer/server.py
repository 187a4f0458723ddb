#!/usr/bin/env python3
"""Stand-in for the vendor's update server (NewVersionChecker): an HTTP proxy on 127.0.0.1 that answers
every GET with the file named by the URL's last part (Version: the [Ver] ini; CurVers.ini: the content)
from a folder, as text/plain, and prints each request with its User-Agent (the client info).
Usage: python3 server.py [PORT [FOLDER]]  (default 8765 and this script's folder);
start the program with http_proxy=http://127.0.0.1:PORT."""
import http.server, os, sys

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
DIR = sys.argv[2] if len(sys.argv) > 2 else os.path.dirname(os.path.abspath(__file__))


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        path = os.path.join(DIR, self.path.split('?')[0].rsplit('/', 1)[-1])
        if not os.path.isfile(path):
            self.send_error(404)
            return
        with open(path, 'rb') as f:
            data = f.read()
        self.send_response(200)
        self.send_header('Content-Type', 'text/plain')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, fmt, *args):
        print('%s [%s]' % (fmt % args, self.headers.get('User-Agent')), flush=True)


server = http.server.ThreadingHTTPServer(('127.0.0.1', PORT), Handler)
print('update stand-in: proxy 127.0.0.1:%d serving %s' % (PORT, DIR), flush=True)
server.serve_forever()
