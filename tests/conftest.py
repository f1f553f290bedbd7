# End-to-end helpers: a browser-like client for the running site (scripts/test.sh starts it).
import html
import http.cookiejar
import re
import urllib.parse
import urllib.request

import pytest

BASE = "http://127.0.0.1:8080"
ADMIN = ("admin", "admin")


class Browser:
    def __init__(self):
        self.opener = urllib.request.build_opener(
            urllib.request.HTTPCookieProcessor(http.cookiejar.CookieJar()))
        self.url = None
        self.text = ""

    def open(self, path, data=None):
        url = urllib.parse.urljoin(self.url or BASE + "/", path)
        body = urllib.parse.urlencode(data).encode() if data is not None else None
        with self.opener.open(url, body, timeout=120) as r:
            self.url = r.geturl()
            self.text = r.read().decode("utf-8", "replace")
        return self.text

    def fields(self):
        """The form's current values: inputs (ticked boxes only), selected options, textareas."""
        values = {}
        for tag in re.findall(r"<input[^>]*>", self.text, re.I):
            name = attr(tag, "name")
            kind = (attr(tag, "type") or "text").lower()
            if not name or kind in ("submit", "button", "image", "reset", "file"):
                continue
            if kind in ("checkbox", "radio") and not re.search(r"\bchecked\b", tag, re.I):
                continue
            values[name] = attr(tag, "value") or ("on" if kind == "checkbox" else "")
        for name, body in re.findall(r'<select[^>]*name="([^"]+)"[^>]*>(.*?)</select>', self.text, re.I | re.S):
            chosen = re.search(r'<option[^>]*selected[^>]*value="([^"]*)"', body) or re.search(r'<option[^>]*value="([^"]*)"', body)
            if chosen:
                values[html.unescape(name)] = html.unescape(chosen.group(1))
        for name, body in re.findall(r'<textarea[^>]*name="([^"]+)"[^>]*>(.*?)</textarea>', self.text, re.I | re.S):
            values[html.unescape(name)] = html.unescape(body)
        return values

    def post(self, button=None, action_of=None, **changes):
        """Posts the page's form back with the fields changed and the named button pressed."""
        data = self.fields()
        data.update(changes)
        if button:
            data[button] = "x"
        action = attr(re.search(r"<form[^>]*>", self.text, re.I).group(0), "action")
        return self.open(action or self.url, data)

    def postback(self, target, argument="", **changes):
        """A __doPostBack of a LinkButton or of a GridView command."""
        return self.post(None, __EVENTTARGET=target, __EVENTARGUMENT=argument, **changes)


def attr(tag, name):
    m = re.search(r'\b%s="([^"]*)"' % name, tag, re.I)
    return html.unescape(m.group(1)) if m else None


def alerts(text):
    return re.findall(r"alert\('([^']*)'\)", text)


@pytest.fixture
def browser():
    return Browser()


@pytest.fixture
def admin(browser):
    browser.open("/Default.aspx")
    browser.post("Button1", Username=ADMIN[0], Password=ADMIN[1])
    assert browser.url.endswith("/main.aspx")
    return browser


def pytest_terminal_summary(terminalreporter):
    stats = terminalreporter.stats
    passed = len(stats.get("passed", []))
    failed = len(stats.get("failed", [])) + len(stats.get("error", []))
    terminalreporter.write_line("%d passed, %d failed" % (passed, failed))
