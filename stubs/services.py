#!/usr/bin/env python3
"""Stand-in for the outside servers FentaLix and Torvador.Core talk to, which can't be had here:
the text service, the subscription (billing) service, the download server, the member (sign-in)
service and the audit trail. One plain HTTP server on 127.0.0.1; the program reaches it through
http_proxy, so each request line holds the absolute URL and this server routes on its host and path.
Paths under /test/, asked of this server directly, are for tests alone: they register a paid
subscription, read the kept audit entries back, set the status the text service answers with and
reset all three. Usage: services.py [port]"""
import json
import sys
import threading
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

TEXTS = {  # key: (English, Norwegian)
    "ApplicationTitle": ("FENTALIX UPDATE PROGRAM v2.2", "FENTALIX OPPDATERINGSPROGRAM v2.2"),
    "Error": ("An error occurred. See the error log: {0}", "Det oppstod en feil. Se feilloggen: {0}"),
    "Webpage": ("http://www.product.example/en", "http://www.product.example/no"),
    "MainForm.AudioFilesOk": ("The sounds on the device are OK", "Lydene på enheten er OK"),
    "MainForm.ClickOnUpdate": ("Click UPDATE again to update the database", "Klikk OPPDATER igjen for å oppdatere databasen"),
    "MainForm.DatabaseVersionDisplay": ("Database from {0}", "Database fra {0}"),
    "MainForm.DownloadingLatest": ("Downloading the latest updates...", "Laster ned siste oppdateringer..."),
    "MainForm.ErrorAudioFiles": ("The device holds no sounds. Update the sound pack.", "Enheten mangler lyder. Oppdater lydpakken."),
    "MainForm.ErrorCommunicating": ("Could not reach the device. Check the cable and com port.", "Fikk ikke kontakt med enheten. Sjekk kabel og com-port."),
    "MainForm.ErrorSavingMapFile": ("Could not save the map file", "Kunne ikke lagre kartfilen"),
    "MainForm.ErrorSoundUpdate": ("The sound update failed", "Oppdatering av lyd feilet"),
    "MainForm.ErrorUnknown": ("Update failed: {0}", "Oppdateringen feilet: {0}"),
    "MainForm.ErrorUpdateDatabase": ("Could not update the database: {0}", "Kunne ikke oppdatere databasen: {0}"),
    "MainForm.ErrorUpdating": ("Error while updating the device: {0}", "Feil under oppdatering av enheten: {0}"),
    "MainForm.ErrorUpgradeInterrupted": ("The firmware upgrade was interrupted", "Firmwareoppgraderingen ble avbrutt"),
    "MainForm.ExecutingUpdate": ("Updating the device...", "Oppdaterer enheten..."),
    "MainForm.LinkCustomerSupport": ("http://support.product.example/en", "http://support.product.example/no"),
    "MainForm.LinkFaq": ("http://helpdesk.example/hc/en/faq", "http://helpdesk.example/hc/no/faq"),
    "MainForm.LinqFaqCom": ("http://helpdesk.example/hc/en/com-port", "http://helpdesk.example/hc/no/com-port"),
    "MainForm.NewFirmware": ("New firmware is installed on the device.", "Ny firmware er installert på enheten."),
    "MainForm.SearchingFentaLix": ("Searching for the device...", "Søker etter enheten..."),
    "MainForm.SoundDiscretDone": ("The discrete sound pack is installed", "Diskret lydpakke er installert"),
    "MainForm.SoundDiscretUpdating": ("Installing the discrete sound pack...", "Installerer diskret lydpakke..."),
    "MainForm.SoundOriginalDone": ("The original sound pack is installed", "Original lydpakke er installert"),
    "MainForm.SoundOriginalUpdating": ("Installing the original sound pack...", "Installerer original lydpakke..."),
    "MainForm.SuccessUpdated": ("The device is updated", "Enheten er oppdatert"),
    "MainForm.UpdateButton": ("UPDATE", "OPPDATER"),
    "MainForm.WelcomeMessage": ("Connect the device and click UPDATE", "Koble til enheten og klikk OPPDATER"),
    "MainForm.WrongSerialnumber": ("Serial number and map do not match a subscription", "Serienummer og kart passer ikke til et abonnement"),
    "MainForm.btUpdateDiscretePackage": ("DISCRETE", "DISKRET"),
    "MainForm.btUpdateOriginalPackage": ("ORIGINAL", "ORIGINAL"),
    "MainForm.btnContact": ("Contact TORVADOR", "Kontakt TORVADOR"),
    "MainForm.btnReadFromGPS": ("Read info from GPS", "Les info fra GPS"),
    "MainForm.btnSupport": ("Support", "Kundeservice"),
    "MainForm.btnWebpage": ("Webpage", "Nettside"),
    "MainForm.databaseVersion": ("Database", "Database"),
    "MainForm.dll": ("Dll", "Dll"),
    "MainForm.firmware": ("Firmware", "Firmware"),
    "MainForm.lblHeader": ("FENTALIX / AUTOGEAR UPDATE SOFTWARE", "FENTALIX / AUTOGEAR OPPDATERINGSPROGRAM"),
    "MainForm.lblHeaderTitle": ("SPEED CAMERA DETECTOR", "FARTSKONTROLLVARSLER"),
    "MainForm.lblUpdateSound": ("CHANGE SOUND", "ENDRE LYD"),
    "MainForm.lblVersionCopyright": ("{0} / TORVADOR AS", "{0} / TORVADOR AS"),
    "MainForm.module": ("Module", "Modul"),
}
LANGUAGES = [{"code": "en", "name": "English", "rank": 1}, {"code": "no", "name": "Norsk", "rank": 2}]
USERS = {"demo": "demo123", "kari": "hemmelig"}           # user name: password
FIRMWARE = {"AG3": "3.1", "CD101": "2.2", "MTK": "1.4"}   # module: latest version
MAPS = {"CC20": "CC231120-2", "CC10": "CC231120", "CCSP": "SPP231120", "AG": "AG231120"}  # map: database

TEST_HOSTS = ("", "127.0.0.1", "localhost")  # this server itself, asked directly or through itself
subscriptions = []  # registered by tests: {username, serienumber, map, expires}
audit = []
texts = {"status": "ok"}  # the status the text service answers with
tickets = {}        # secretKey: username
lock = threading.Lock()


def subscription_xml(q):
    """The map file's link comes with errorcode 0 alone; the other answers for a served map link
    to its shop page, and an unknown map gets no link (the program reads that as WrongMap)."""
    user, serial, map_ = q.get("username", ""), q.get("serienumber", ""), q.get("map", "")
    link = "http://www.product.example/shop/%s" % map_ if map_ in MAPS else ""
    if USERS.get(user) is None or USERS[user] != q.get("password"):
        code = 1
    elif map_ not in MAPS:
        code = 2
    elif any(s["username"] == user and s["serienumber"] == serial and s["map"] == map_ for s in subscriptions):
        code, link = 0, "http://downloads.example/maps/%s.sr" % map_
    else:
        code = 3
    return "<message><errorcode>%d</errorcode><maplink>%s</maplink></message>" % (code, link)


def member(path, q):
    user = q.get("username", "")
    if path == "/api/Service/Logon":
        if user in USERS and USERS[user] == q.get("password"):
            key = uuid.uuid4().hex
            tickets[key] = user
            return {"code": 100, "data": {"secretKey": key}}
        return {"code": 101, "data": {}}
    if path == "/ListSubscriptions":
        if tickets.get(q.get("secretKey")) != user or not user:
            return {"code": 102, "data": {}}
        orders = [{"order": str(1000 + i), "product": "Map %s" % s["map"], "serienumber": s["serienumber"],
                   "map": s["map"], "expires": s["expires"], "status": "ONGOING"}
                  for i, s in enumerate(subscriptions) if s["username"] == user]
        return {"code": 100, "data": {"orders": orders}}
    if path == "/api/Service/SendPassword":
        return {"code": 100 if user in USERS else 101, "data": {}}
    return None


def route(method, host, path, q, body):
    """Returns (content type, bytes) or None for an unknown address."""
    if host == "texts.service.example" and path == "/api/Text/GetLanguages":
        return "application/json", {"status": texts["status"], "data": {"languages": LANGUAGES}}
    if host == "texts.service.example" and path == "/api/Text/DownloadTextsByKey":
        rows = [{"key": "FentaLix." + k, "translations": [
            {"code": "en", "title": en, "description": ""}, {"code": "no", "title": no, "description": ""}]}
            for k, (en, no) in TEXTS.items() if ("FentaLix." + k).startswith(q.get("key", ""))]
        return "application/json", {"status": texts["status"], "data": {"rows": rows}}
    if host == "members.example" and path == "/api/Service/simple":
        return "text/xml", subscription_xml(q)
    if host == "downloads.example" and path == "/firmware/firmware.xml":
        return "text/xml", "<firmware>%s</firmware>" % "".join(
            '<version moduleName="%s">%s</version>' % m for m in FIRMWARE.items())
    if host == "downloads.example" and path.startswith("/firmware/") and path[10:-4] in FIRMWARE:
        return "application/octet-stream", ("%s\nFIRMWARE %s\n" % (FIRMWARE[path[10:-4]], path[10:-4])).encode()
    if host == "downloads.example" and path.startswith("/maps/") and path[6:-3] in MAPS:
        return "application/octet-stream", ("%s\nMAP %s\n" % (MAPS[path[6:-3]], path[6:-3])).encode()
    if host == "member.service.example":
        answer = member(path, q)
        return answer and ("application/json", answer)
    if host == "audit.service.example" and path == "/api/AuditTrail/Log" and method == "POST":
        entry = json.loads(body or b"{}")
        if not entry.get("message"):
            return "application/json", {"status": "failed"}
        audit.append(entry)
        return "application/json", {"status": "ok"}
    if host in TEST_HOSTS and path == "/test/subscriptions" and method == "POST":
        s = json.loads(body)
        subscriptions.append({k: s.get(k, "") for k in ("username", "serienumber", "map", "expires")})
        return "application/json", {"status": "ok"}
    if host in TEST_HOSTS and path == "/test/texts" and method == "POST":
        texts["status"] = json.loads(body)["status"]
        return "application/json", {"status": "ok"}
    if host in TEST_HOSTS and path == "/test/audit":
        return "application/json", {"entries": audit}
    if host in TEST_HOSTS and path == "/test/reset" and method == "POST":
        del subscriptions[:], audit[:]
        texts["status"] = "ok"
        return "application/json", {"status": "ok"}
    return None


class Handler(BaseHTTPRequestHandler):
    def handle_any(self, method):
        url = urlsplit(self.path)
        path = "/" + "/".join(p for p in url.path.split("/") if p)
        q = {k: v[0] for k, v in parse_qs(url.query).items()}
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        with lock:
            answer = route(method, (url.hostname or "").lower(), path, q, body)
        if answer is None:
            self.send_error(404)
            return
        kind, data = answer
        if isinstance(data, dict):
            data = json.dumps(data)
        if isinstance(data, str):
            data = data.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        self.handle_any("GET")

    def do_POST(self):
        self.handle_any("POST")

    def log_message(self, fmt, *args):
        sys.stderr.write("services: " + fmt % args + "\n")


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8765), Handler).serve_forever()
