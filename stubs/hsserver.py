#!/usr/bin/env python3
"""Stand-in for the game's online highscore server, on this machine only.

The game reaches it through http_proxy, so each request line holds the whole URL. The script is
told by the start of the URL's last path segment: hsStore keeps the query's name and score with
today's date; hsDay, hsWeek, hsMonth and hsAll answer the scores of today, of the last 7 days, of
the last 30 days and of all time, best first, at most ten, each as `name,score,day,month,year;`.
Scores are kept in memory while it runs.

Usage: hsserver.py PORT (0 takes a free port); prints the port it listens on."""
import datetime
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

scores = []  # (score, name, date)
SPANS = (('hsDay', 1), ('hsWeek', 7), ('hsMonth', 30), ('hsAll', None))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        script = url.path.rsplit('/', 1)[-1]
        today = datetime.date.today()
        if script.startswith('hsStore'):
            query = parse_qs(url.query)
            scores.append((int(query['score'][0]), query.get('name', [''])[0], today))
            self.answer('')
            return
        for prefix, days in SPANS:
            if script.startswith(prefix):
                shown = [s for s in scores if days is None or (today - s[2]).days < days]
                shown.sort(key=lambda s: -s[0])
                self.answer(''.join('%s,%d,%d,%d,%d;' % (name, score, date.day, date.month, date.year)
                                    for score, name, date in shown[:10]))
                return
        self.send_error(404)

    def answer(self, text):
        body = text.encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/plain; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == '__main__':
    server = HTTPServer(('127.0.0.1', int(sys.argv[1])), Handler)
    print(server.server_address[1], flush=True)
    server.serve_forever()
