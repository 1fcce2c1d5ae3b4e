#!/usr/bin/env python3
"""Plain stand-in for the vendor's server (not rebuilt): answers the program's calls on this machine.

GET  /api/version   the latest version it holds, with its notes and download address
POST /api/usage     usage report: accepted
POST /api/register  licence registration: always refused
POST /api/login     member sign-in: refused (sign-in services are not rebuilt)
POST /api/translate English to Chinese, word by word from a small table (the translation service is not rebuilt)
GET  /, /buy.html   plain home and buy pages

usage: server.py [--port 8642] [--version 1.0.0]
"""
import argparse
import json
import re
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

parser = argparse.ArgumentParser()
parser.add_argument("--port", type=int, default=8642)
parser.add_argument("--version", default="1.0.0")
args = parser.parse_args()


WORDS = {"hello": "你好", "world": "世界", "home": "首页", "about": "关于", "news": "新闻", "contact": "联系",
         "page": "页面", "welcome": "欢迎", "download": "下载", "site": "网站", "the": "", "us": "我们", "more": "更多"}


def translate(text):
    return re.sub(r"[A-Za-z]+", lambda m: WORDS.get(m.group(0).lower(), m.group(0)), text)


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
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if self.path == "/api/translate":
            texts = json.loads(body or b"{}").get("Texts") or []
            self.answer(json.dumps({"Texts": [translate(t) for t in texts]}, ensure_ascii=False))
            return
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
