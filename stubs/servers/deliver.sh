#!/bin/bash
# Stand-in for mail arriving from outside: drops the message on stdin into a test user's mailbox on the local Dovecot.
# Usage: deliver.sh USER [MAILBOX] < message.eml
exec doveadm -c /var/lib/gmnservers/dovecot.conf save -u "$1" -m "${2:-INBOX}"
