#!/usr/bin/env bash
# Stand-in for the office's SQL Server: starts MariaDB when it isn't running, and creates the
# database "escritorio" anew, its user and the schema of Dados/schema.sql. Run as root.
set -euo pipefail
cd "$(dirname "$0")/.."

if ! mysqladmin ping --silent >/dev/null 2>&1; then
  service mariadb start >/dev/null 2>&1 || (mysqld_safe >/dev/null 2>&1 &)
  for _ in $(seq 30); do mysqladmin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi

mysql -uroot <<SQL
DROP DATABASE IF EXISTS escritorio;
CREATE DATABASE escritorio CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'escritorio'@'localhost' IDENTIFIED BY 'escritorio';
CREATE USER IF NOT EXISTS 'escritorio'@'127.0.0.1' IDENTIFIED BY 'escritorio';
GRANT ALL ON escritorio.* TO 'escritorio'@'localhost';
GRANT ALL ON escritorio.* TO 'escritorio'@'127.0.0.1';
SQL
mysql -uroot escritorio < Dados/schema.sql
