#!/usr/bin/env bash
# Starts the stand-ins that the library's jobs need on this machine:
# - the licence-server stand-in (licence_server.py), reached by the code's own host name
#   auth.sampleworks.example: a hosts entry points the name at 127.0.0.1, a certificate is made
#   for it and trusted for Mono (the machine store, so that every user and XDG_CONFIG_HOME
#   sees it), and the server listens on 127.0.0.1:443;
# - a printer: Debian's cupsd with a PDF queue (printer-driver-cups-pdf) as the default.
# It installs nothing (.ci/run does) and may be run again: what already runs is left alone.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
host=auth.sampleworks.example
state=/tmp/kantan-ecomap-stubs
mkdir -p "$state"

grep -q "[[:space:]]$host\$" /etc/hosts || echo "127.0.0.1 $host" >> /etc/hosts
if [ ! -f "$state/cert.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=$host" \
    -addext "subjectAltName=DNS:$host" -keyout "$state/key.pem" -out "$state/cert.pem" 2>/dev/null
fi
cert-sync --quiet "$state/cert.pem"
if ! (exec 3<>/dev/tcp/127.0.0.1/443) 2>/dev/null; then
  nohup python3 "$here/licence_server.py" "$state/cert.pem" "$state/key.pem" > "$state/licence_server.log" 2>&1 &
  for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/443) 2>/dev/null && break; sleep 0.1; done
fi

pgrep -x cupsd > /dev/null || cupsd
for _ in $(seq 50); do lpstat -r > /dev/null 2>&1 && break; sleep 0.1; done
lpstat -p PDF > /dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E
lpadmin -d PDF
