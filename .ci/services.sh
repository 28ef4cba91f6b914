#!/usr/bin/env bash
# Installs (when missing) and starts MariaDB and Redis on loopback, and creates the user and
# databases that the settings name. Safe to run again.
set -euo pipefail
if ! command -v mariadbd >/dev/null 2>&1 || ! command -v redis-server >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server redis-server >/dev/null
fi
if ! redis-cli -h 127.0.0.1 ping >/dev/null 2>&1; then
  redis-server --bind 127.0.0.1 --port 6379 --daemonize yes --save '' --appendonly no
fi
if ! mariadb-admin --protocol=socket ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mariadbd-safe --user=mysql --bind-address=127.0.0.1 --port=3306 >/dev/null 2>&1 &)
  for i in $(seq 1 60); do mariadb-admin --protocol=socket ping >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb --protocol=socket -uroot <<'SQL'
CREATE USER IF NOT EXISTS 'evnerix'@'localhost' IDENTIFIED BY 'evnerix';
CREATE USER IF NOT EXISTS 'evnerix'@'127.0.0.1' IDENTIFIED BY 'evnerix';
GRANT ALL PRIVILEGES ON *.* TO 'evnerix'@'localhost' WITH GRANT OPTION;
GRANT ALL PRIVILEGES ON *.* TO 'evnerix'@'127.0.0.1' WITH GRANT OPTION;
CREATE DATABASE IF NOT EXISTS evnerix_mid CHARACTER SET utf8mb4;
FLUSH PRIVILEGES;
SQL
# Schemas that the host and the scheduler example use (each file can run again).
cd "$(dirname "$0")/.."
db() { mariadb -h127.0.0.1 -uevnerix -pevnerix "$@"; }
db -e "CREATE DATABASE IF NOT EXISTS evnerix_dw CHARACTER SET utf8mb4"
for f in Evnerix.Middlelayer.Repository/CreateSql/ApiConfig.sql Evnerix.Middlelayer.TpmRepository/CreateSql/ApiTpm.sql \
         Evnerix.Middlelayer.Dapper/CreateSql/Mid.sql Evnerix.DW.Demo/CreateSql/evnerix_mid_dashboard.sql; do
  db evnerix_mid < "$f"
done
db evnerix_dw < Evnerix.DW.Demo/CreateSql/CNC_SliceSate.sql
