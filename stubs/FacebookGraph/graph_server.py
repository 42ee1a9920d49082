#!/usr/bin/env python3
"""Stand-in for the Facebook Graph service that SocialMedia's Facebook popups talk to.

Start: python3 graph_server.py [--port 8765] [--store DIR] [--name "User Name"]
(listens on 127.0.0.1 only; the program reads its address from FACEBOOK_GRAPH_URL,
default http://127.0.0.1:8765/). The store (default ./facebook-store) keeps the issued tokens
(tokens.txt) and each posted photo as <id>.jpg with its message in <id>.txt.

GET  /dialog/oauth                   page showing a fresh login code
GET  /oauth/access_token?code=C      {"access_token": T} for any non-empty code
GET  /me?access_token=T              {"id": ..., "name": ...} of the user
POST /me/photos?access_token=T       multipart form: source (the picture), message -> {"id": ...}
"""
import argparse, getpass, hashlib, json, os, secrets, time
from email.parser import BytesParser
from email.policy import HTTP
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse


class Graph(BaseHTTPRequestHandler):
    def answer(self, status, body, ctype="application/json"):
        data = (json.dumps(body) if ctype == "application/json" else body).encode()
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def error(self, status, message):
        self.answer(status, {"error": {"message": message, "code": status}})

    def request_parts(self):
        url = urlparse(self.path)
        return url.path.rstrip("/"), {k: v[0] for k, v in parse_qs(url.query).items()}

    def signed_in(self, query):
        tokens = os.path.join(args.store, "tokens.txt")
        known = os.path.exists(tokens) and query.get("access_token", "") in open(tokens).read().split()
        if not known:
            self.error(401, "Invalid OAuth access token.")
        return known

    def do_GET(self):
        path, query = self.request_parts()
        if path == "/dialog/oauth":
            self.answer(200, "<html><body>Log in to Facebook as %s.<br>Your login code: <b>%s</b></body></html>"
                        % (args.name, secrets.token_hex(4)), "text/html")
        elif path == "/oauth/access_token":
            if not query.get("code", "").strip():
                return self.error(400, "Missing authorization code.")
            token = secrets.token_hex(16)
            with open(os.path.join(args.store, "tokens.txt"), "a") as f:
                f.write(token + "\n")
            self.answer(200, {"access_token": token, "token_type": "bearer"})
        elif path == "/me":
            if self.signed_in(query):
                self.answer(200, {"id": user_id(), "name": args.name})
        else:
            self.error(404, "Unknown path " + path)

    def do_POST(self):
        path, query = self.request_parts()
        if path != "/me/photos":
            return self.error(404, "Unknown path " + path)
        if not self.signed_in(query):
            return
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        form = BytesParser(policy=HTTP).parsebytes(
            b"Content-Type: " + self.headers.get("Content-Type", "").encode() + b"\r\n\r\n" + body)
        fields = {p.get_param("name", header="content-disposition"): p.get_payload(decode=True)
                  for p in form.iter_parts()} if form.is_multipart() else {}
        if not fields.get("source"):
            return self.error(400, "No photo in the request.")
        photo = str(time.time_ns())
        with open(os.path.join(args.store, photo + ".jpg"), "wb") as f:
            f.write(fields["source"])
        with open(os.path.join(args.store, photo + ".txt"), "wb") as f:
            f.write(fields.get("message") or b"")
        self.answer(200, {"id": photo, "post_id": user_id() + "_" + photo})


def user_id():
    return str(int(hashlib.md5(args.name.encode()).hexdigest()[:12], 16))


if __name__ == "__main__":
    parser = argparse.ArgumentParser(description="Facebook Graph stand-in")
    parser.add_argument("--port", type=int, default=8765)
    parser.add_argument("--store", default="facebook-store")
    parser.add_argument("--name", default=getpass.getuser())
    args = parser.parse_args()
    os.makedirs(args.store, exist_ok=True)
    ThreadingHTTPServer(("127.0.0.1", args.port), Graph).serve_forever()
