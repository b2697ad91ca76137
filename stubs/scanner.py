#!/usr/bin/env python3
# Stand-in for scanner.exe, which finds the printers on the network (devices can't be had here).
# usage: scanner.exe <ipStart> <ipEnd>; prints a JSON list of MonitoringPrinter for the devices
# of printers.json whose address lies in the range.
import ipaddress, json, os, sys

devices = json.load(open(os.path.join(os.path.dirname(os.path.realpath(__file__)), 'printers.json'), encoding='utf-8'))
start, end = (int(ipaddress.IPv4Address(a.strip())) for a in sys.argv[1:3])
found = [{'ip': d['ip'], 'serialNo': d['serialNo'], 'scannedModel': d['model']}
         for d in devices if start <= int(ipaddress.IPv4Address(d['ip'])) <= end]
print(json.dumps(found, ensure_ascii=False))
