#!/usr/bin/env bash
# Stand-in for the EWOPIS database (stubs/ewopis): starts Debian's Firebird 3 server on 127.0.0.1:3050
# and creates the database /var/lib/firebird/3.0/data/ewopis.fdb (charset WIN1250) from schema.sql.
# Needs root and the packages firebird3.0-server and firebird3.0-utils. Prints the server's pid,
# by which it is stopped (kill PID). User SYSDBA, password in /etc/firebird/3.0/SYSDBA.password.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
db=/var/lib/firebird/3.0/data/ewopis.fdb
source /etc/firebird/3.0/SYSDBA.password
mkdir -p /run/firebird3.0 && chown firebird:firebird /run/firebird3.0
runuser -u firebird -- /usr/sbin/firebird >/dev/null 2>&1 &
pid=$!
for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null && break; sleep 0.2; done
rm -f "$db"
echo "CREATE DATABASE '127.0.0.1:$db' USER 'SYSDBA' PASSWORD '$ISC_PASSWORD' DEFAULT CHARACTER SET WIN1250;" \
  | isql-fb -q >/dev/null
isql-fb -q -user SYSDBA -password "$ISC_PASSWORD" -ch WIN1250 -i "$here/schema.sql" "127.0.0.1:$db"
echo "$pid"
