# Stand-in for the movie site: python3 stubs/site.py CMD... runs CMD with http_proxy set to it.
# /search-movies/WORD.html lists the movies with a field equal to WORD, case aside; 404 if none.
import http.server, os, subprocess, sys, threading, urllib.parse as url

MOVIES = [("Heat", "1995", "Action", "USA"), ("Amelie", "2001", "Comedy", "France"),
          ("Ran", "1985", "Drama", "Japan"), ("Back to the Future", "1985", "Comedy", "USA")]


class Site(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        word = url.unquote(self.path.rpartition("/search-movies/")[2][:-5]).lower()
        found = [m[0] for m in MOVIES if word in map(str.lower, m)]
        self.send_response(200 if found else 404)
        self.end_headers()
        for title in found:
            self.wfile.write(b'<a class="ml-mask" title="%s" href="http://putlockers.gs/watch/%s"></a>' % (title.encode(), url.quote(title).encode()))


server = http.server.ThreadingHTTPServer(("127.0.0.1", 0), Site)
threading.Thread(target=server.serve_forever, daemon=True).start()
sys.exit(subprocess.call(sys.argv[1:], env=dict(os.environ, http_proxy="http://127.0.0.1:%d" % server.server_port)))
