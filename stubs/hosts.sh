#!/usr/bin/env bash
# Local stand-ins for the outside mail and FTP hosts the code names, written for this project's tests:
# `start` makes a local CA and a certificate for mail.company.example, files.example and docs.example,
# has Mono trust the CA, points those names and www.google.com at 127.0.0.1 in /etc/hosts and starts
# stubs/hosts/smtp_server.py (port 25) and ftp_server.py (port 21); `stop` undoes all of it.
# Everything lives in /tmp/cyrofen-hosts: received mail in maildir/new, FTP homes in ftproot/files
# (backups) and ftproot/docs (documents). Needs root and Debian's python3-aiosmtpd, python3-pyftpdlib,
# python3-openssl, openssl and ca-certificates-mono.
set -euo pipefail
dir=/tmp/cyrofen-hosts
here="$(cd "$(dirname "$0")" && pwd)"
mark="# cyrofen-hosts"
running() { [ -f "$dir/$1.pid" ] && kill -0 "$(cat "$dir/$1.pid")" 2>/dev/null; }
answers() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

make_certificates() {
  cd "$dir"
  openssl req -x509 -newkey rsa:2048 -nodes -sha256 -days 3650 -subj "/CN=Cyrofen Local Test CA" \
    -addext "basicConstraints=critical,CA:TRUE" -addext "keyUsage=critical,keyCertSign,cRLSign" -keyout ca.key -out ca.crt
  openssl req -newkey rsa:2048 -nodes -sha256 -subj "/CN=mail.company.example" -keyout server.key -out server.csr
  printf '%s\n' "basicConstraints=CA:FALSE" "keyUsage=critical,digitalSignature,keyEncipherment" "extendedKeyUsage=serverAuth" \
    "subjectAltName=DNS:mail.company.example,DNS:files.example,DNS:docs.example" > server.ext
  openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 825 -sha256 -extfile server.ext -out server.crt
  cat server.crt ca.crt > server-chain.pem
  cd - > /dev/null
}

# Removes the CA from both of Mono's machine stores, matching by fingerprint.
untrust() {
  [ -f "$dir/ca.crt" ] || return 0
  local fp ski hash f
  fp="$(openssl x509 -in "$dir/ca.crt" -noout -fingerprint -sha256)"
  ski="$(openssl x509 -in "$dir/ca.crt" -noout -ext subjectKeyIdentifier | tail -n 1 | tr -d ' :')"
  hash="$(openssl x509 -in "$dir/ca.crt" -noout -subject_hash)"
  for f in /usr/share/.mono/certs/Trust/ski-"$ski"*.cer /usr/share/.mono/new-certs/Trust/"$hash".*; do
    [ -f "$f" ] || continue
    if { openssl x509 -inform DER -in "$f" -noout -fingerprint -sha256 2>/dev/null || openssl x509 -in "$f" -noout -fingerprint -sha256; } | grep -qxF "$fp"; then
      rm -f "$f"
    fi
  done
}

# Test runs of several work trees on one machine share the stand-ins: start and stop take turns under
# a lock, each caller (the shell that runs this script) is listed in users, and stop undoes
# everything only when no listed caller is still alive.
mkdir -p "$dir"
exec 9> "$dir.lock"
flock 9
touch "$dir/users"
grep -vx "$PPID" "$dir/users" | while read -r p; do kill -0 "$p" 2>/dev/null && echo "$p"; done > "$dir/users.new" || true
mv "$dir/users.new" "$dir/users"

case "${1:-}" in
  start)
    echo "$PPID" >> "$dir/users"
    if ! running smtp || ! running ftp || ! grep -qF "$mark" /etc/hosts; then
      [ -f "$dir/server-chain.pem" ] || make_certificates > "$dir/openssl.log" 2>&1
      # cert-sync adds a certificate that is new to a store, but given only certificates the store
      # already has, it removes every other one: so the CA goes out before it goes in.
      untrust
      cert-sync "$dir/ca.crt" > /dev/null
      if ! grep -qF "$mark" /etc/hosts; then
        [ -f "$dir/hosts.orig" ] || cp /etc/hosts "$dir/hosts.orig"
        echo "127.0.0.1 mail.company.example files.example docs.example www.google.com $mark" >> /etc/hosts
      fi
    fi
    if ! running smtp && ! running ftp; then
      rm -rf "$dir/maildir" "$dir/ftproot" "$dir"/refuse-*
    fi
    mkdir -p "$dir"/maildir/{new,cur,tmp} "$dir/ftproot/files/cyrofenbackups" "$dir/ftproot/docs"
    for s in smtp ftp; do
      if ! running $s; then
        nohup /usr/bin/python3 -W ignore::DeprecationWarning "$here/hosts/${s}_server.py" "$dir" > "$dir/$s.log" 2>&1 9>&- &
        echo $! > "$dir/$s.pid"
      fi
    done
    for i in $(seq 50); do
      answers 25 && answers 21 && break
      sleep 0.2
    done
    if ! answers 25 || ! answers 21 || ! running smtp || ! running ftp; then
      cat "$dir/smtp.log" "$dir/ftp.log" >&2
      echo "hosts.sh: the mail or FTP stand-in did not start" >&2
      exit 1
    fi
    echo "hosts.sh: mail in $dir/maildir/new, FTP homes in $dir/ftproot"
    ;;
  stop)
    [ -s "$dir/users" ] && exit 0
    for s in smtp ftp; do
      if running $s; then kill "$(cat "$dir/$s.pid")"; fi
      rm -f "$dir/$s.pid"
    done
    if [ -f "$dir/hosts.orig" ]; then
      cat "$dir/hosts.orig" > /etc/hosts && rm -f "$dir/hosts.orig"
    elif grep -qF "$mark" /etc/hosts; then
      grep -vF "$mark" /etc/hosts > "$dir/hosts.tmp"; cat "$dir/hosts.tmp" > /etc/hosts; rm -f "$dir/hosts.tmp"
    fi
    untrust
    ;;
esac
