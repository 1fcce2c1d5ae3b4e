#!/usr/bin/env python3
"""Plain stand-in for the vendor's server (not rebuilt): answers the program's calls on this machine.

GET  /api/version   the latest version it holds, with its notes and download address
POST /api/usage     usage report: accepted
POST /api/register  licence registration: always refused
POST /api/login     member sign-in: refused (sign-in services are not rebuilt)
GET  /, /buy.html   plain home and buy pages

usage: server.py [--port 8642] [--version 1.0.0]
"""
import argparse
import json
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

parser = argparse.ArgumentParser()
parser.add_argument("--port", type=int, default=8642)
parser.add_argument("--version", default="1.0.0")
args = parser.parse_args()


class Handler(BaseHTTPRequestHandler):
    def answer(self, body, kind="application/json; charset=utf-8"):
        data = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        if self.path == "/api/version":
            self.answer(json.dumps({"Version": args.version, "Notes": "版本 %s 的更新说明" % args.version,
                                    "Url": "http://localhost:%d/download" % args.port}, ensure_ascii=False))
        elif self.path in ("/", "/buy.html"):
            self.answer("<html><body><h1>%s</h1></body></html>" % ("购买专业版" if self.path == "/buy.html" else "官网首页"),
                        "text/html; charset=utf-8")
        else:
            self.send_error(404)

    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length", 0)))
        answers = {"/api/usage": {"Ok": True, "Msg": ""},
                   "/api/register": {"Ok": False, "Msg": "注册失败：注册码无效"},
                   "/api/login": {"Ok": False, "Msg": "登录失败：会员服务不可用"}}
        if self.path in answers:
            self.answer(json.dumps(answers[self.path], ensure_ascii=False))
        else:
            self.send_error(404)

    def log_message(self, *a):
        pass


ThreadingHTTPServer(("127.0.0.1", args.port), Handler).serve_forever()
