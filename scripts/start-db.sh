#!/usr/bin/env bash
# Installs PostgreSQL from Debian's packages where it is missing, starts the cluster, waits for it
# and sets the password of the postgres user that src/appsettings.json names. Safe to run twice.
set -euo pipefail
if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >/dev/null
fi
read -r ver cluster status <<<"$(pg_lsclusters -h | awk 'NR==1 {print $1, $2, $4}')"
if [ -z "${ver:-}" ]; then
  ver=$(ls /usr/lib/postgresql | sort -n | tail -n 1)
  pg_createcluster "$ver" main >/dev/null
  cluster=main status=down
fi
if [ "$status" != online ]; then
  # A postmaster that was killed leaves its socket lock behind, and while it lingers as a zombie the
  # new one takes the lock as held: drop each lock whose process is gone, a zombie or no postmaster.
  for lock in /var/run/postgresql/.s.PGSQL.*.lock; do
    [ -e "$lock" ] || continue
    read -r stat comm <<<"$(ps -o stat=,comm= -p "$(head -n 1 "$lock")" || true)"
    [ "${comm:-}" = postgres ] && [ "${stat#Z}" = "$stat" ] || rm -f "$lock"
  done
  pg_ctlcluster "$ver" "$cluster" start
fi
for _ in $(seq 1 60); do
  pg_isready -q -h 127.0.0.1 && break
  sleep 1
done
pg_isready -h 127.0.0.1
su postgres -c "psql -q -c \"ALTER USER postgres PASSWORD 'postgres';\""
