#!/usr/bin/env python3
# Stand-in for collector.exe, which reads the printers' meters and toner levels (devices can't be had here).
# Reads a JSON list of printers on standard input and prints a JSON list of MonitoringData: for each
# printer, the meters and toner levels of the device of printers.json with its serial number.
import datetime, json, os, sys

devices = json.load(open(os.path.join(os.path.dirname(os.path.realpath(__file__)), 'printers.json'), encoding='utf-8'))
by_serial = {d['serialNo']: d for d in devices}
now = datetime.datetime.now().strftime('%Y-%m-%d %H:%M:%S')
result = []
for printer in json.loads(sys.stdin.read() or '[]'):
    device = by_serial.get((printer.get('serialNo') or '').strip())
    if device:
        data = {k: v for k, v in device.items() if k != 'ip'}
        data.update(scannedModel=printer.get('scannedModel'), collectedDate=now)
        result.append(data)
print(json.dumps(result, ensure_ascii=False))
