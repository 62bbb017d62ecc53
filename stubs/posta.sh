#!/bin/bash
# Runs COMMAND with stubs/smtp.py standing in for smtp.gmail.com; the Maildir's path is in $POSTA.
set -e
d=$(mktemp -d)
openssl req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=smtp.gmail.com -addext subjectAltName=DNS:smtp.gmail.com \
    -keyout $d/anahtar.pem -out $d/sertifika.pem 2>/dev/null
export XDG_CONFIG_HOME=$d
cert-sync --user $d/sertifika.pem >/dev/null
export POSTA=$d/posta
/usr/bin/python3 "$(dirname "$0")/smtp.py" $d/sertifika.pem $d/anahtar.pem $POSTA &
sunucu=$!
until (echo > /dev/tcp/127.0.0.1/587) 2>/dev/null; do kill -0 $sunucu; sleep 0.2; done
cp /etc/hosts $d/hosts
echo "127.0.0.1 smtp.gmail.com" >> $d/hosts
set +e
unshare -m sh -c 'mount --bind "$0" /etc/hosts && exec "$@"' $d/hosts "$@"
durum=$?
kill $sunucu
exit $durum
