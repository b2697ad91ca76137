#!/usr/bin/env python3
# Stand-in for the partner's API server and the update server (neither can be had here).
# Serves the API that CMYK Cube calls, in memory: partners, passwords and customers from data.json,
# the tokens it issued, the printers and meter data it was sent, the version of data.json and the
# bytes of Updater.exe beside it. A printer registered without a state is taken as approved ("Y"),
# as the partner would do on the portal. Prints each request it takes.
# usage: server.py <port>   (binds 127.0.0.1)
import json, os, sys, uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

HERE = os.path.dirname(os.path.realpath(__file__))
DATA = json.load(open(os.path.join(HERE, 'data.json'), encoding='utf-8'))
tokens, printers, meters = {}, [], []


class Handler(BaseHTTPRequestHandler):
    def reply(self, status, body, ctype='application/json; charset=utf-8'):
        if not isinstance(body, bytes):
            body = (body if isinstance(body, str) else json.dumps(body, ensure_ascii=False)).encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def handle_one(self):
        url = urlsplit(self.path)
        query = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        length = int(self.headers.get('Content-Length') or 0)
        body = json.loads(self.rfile.read(length).decode('utf-8')) if length else None
        print(self.command, self.path, json.dumps(body, ensure_ascii=False) if body is not None else '', flush=True)
        route = (self.command, url.path)

        if route == ('GET', '/update/version'):
            return self.reply(200, DATA['version'], 'text/plain')
        if route == ('GET', '/update/updater'):
            path = os.path.join(HERE, 'Updater.exe')
            if not os.path.exists(path):
                return self.reply(404, 'Updater.exe is not built', 'text/plain')
            return self.reply(200, open(path, 'rb').read(), 'application/octet-stream')
        if route == ('POST', '/api/login'):
            partner = DATA['partners'].get(body.get('id') or '')
            if not partner or partner['password'] != body.get('password'):
                return self.reply(401, '아이디 또는 비밀번호가 올바르지 않습니다.', 'text/plain; charset=utf-8')
            token = uuid.uuid4().hex
            tokens[token] = body['id']
            return self.reply(200, {'accessToken': token})

        partner_id = tokens.get(self.headers.get('AccessToken-P'))
        if partner_id is None:
            return self.reply(401, '인증이 필요합니다.', 'text/plain; charset=utf-8')
        if route == ('POST', '/api/ping'):
            return self.reply(200, {})
        if route == ('GET', '/api/customers'):
            if query.get('partnerId') != partner_id:
                return self.reply(200, [])
            return self.reply(200, [{'Id': partner_id + '+' + c['code'], 'Name': c['name']}
                                    for c in DATA['partners'][partner_id]['customers']])
        if route == ('GET', '/api/monitoring/printers'):
            found = [p for p in printers if p.get('customerId') == query.get('customerId')
                     and (query.get('filterState') != 'Y' or p.get('state') == 'Y')]
            return self.reply(200, found[:int(query.get('limit', len(found)))])
        if route == ('POST', '/api/monitoring/printers'):
            body['state'] = body.get('state') or 'Y'
            printers.append(body)
            return self.reply(200, body)
        if route == ('POST', '/api/monitoring/data'):
            meters.extend(body)
            return self.reply(200, {'count': len(body)})
        return self.reply(404, 'not found', 'text/plain')

    do_GET = do_POST = do_PUT = do_DELETE = handle_one

    def log_message(self, format, *args):
        pass


server = ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler)
print('stand-in server on 127.0.0.1:%d' % server.server_port, flush=True)
server.serve_forever()
