#!/usr/bin/env python3
"""Stand-in for the HIS integration platform's SOAP service (HISBookingPlatformService.asmx).

YYPTHL7Interface takes an HL7 v2 message and answers an HL7 ACK:
MSA|AA|<MSH-10> when MSH-9, MSH-10, PID-3 and PID-5 are filled, else
MSA|AE|<MSH-10>|<which field is missing>.
Usage: his_service.py [port]   (default 55722, on 127.0.0.1)
"""
import re
import sys
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.etree import ElementTree
from xml.sax.saxutils import escape

TEMPURI = "http://tempuri.org/"


def ack(message):
    segments = {}
    for line in re.split(r"\r\n|\r|\n", message):
        fields = line.split("|")
        segments.setdefault(fields[0], fields)
    msh = segments.get("MSH", ["MSH"])
    pid = segments.get("PID", ["PID"])

    def field(seg, i):
        # MSH-1 is the separator itself, so MSH-n sits at index n-1
        return seg[i] if i < len(seg) else ""

    control_id = field(msh, 9)
    missing = [name for name, value in (("MSH-9", field(msh, 8)), ("MSH-10", control_id),
                                        ("PID-3", field(pid, 3)), ("PID-5", field(pid, 5))) if not value]
    msa = "MSA|AE|%s|%s 为空" % (control_id, ",".join(missing)) if missing else "MSA|AA|" + control_id
    header = "MSH|^~\\&|HIS||%s|%s|%s||ACK|ACK-%s|P|2.7" % (
        field(msh, 2), field(msh, 3), time.strftime("%Y%m%d%H%M%S"), control_id)
    return header + "\r\n" + msa


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        node = ElementTree.fromstring(body).find(".//{%s}hl7Message" % TEMPURI)
        answer = ack((node.text or "") if node is not None else "")
        xml = ('<?xml version="1.0" encoding="utf-8"?>'
               '<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"><soap:Body>'
               '<YYPTHL7InterfaceResponse xmlns="%s"><YYPTHL7InterfaceResult>%s</YYPTHL7InterfaceResult>'
               '</YYPTHL7InterfaceResponse></soap:Body></soap:Envelope>' % (TEMPURI, escape(answer)))
        data = xml.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 55722
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
