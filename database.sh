#!/bin/sh
# Starts MariaDB when it is not running and creates database $1 from db/VellaNo.sql when it is
# missing (always, with --fresh), with the user that the App.config files name.
set -e
cd "$(dirname "$0")"
if ! mysqladmin -u root status >/dev/null 2>&1; then
    service mariadb start || (mysqld_safe >/dev/null 2>&1 &)
    for i in $(seq 1 30); do mysqladmin -u root status >/dev/null 2>&1 && break; sleep 1; done
fi
if [ "$2" = "--fresh" ]; then
    mysql -u root -e "DROP DATABASE IF EXISTS $1"
fi
if ! mysql -u root -e "USE $1" 2>/dev/null; then
    mysql -u root -e "CREATE DATABASE $1; CREATE USER IF NOT EXISTS 'vellano'@'127.0.0.1' IDENTIFIED BY 'vellano'; GRANT ALL ON $1.* TO 'vellano'@'127.0.0.1';"
    mysql -u root "$1" < db/VellaNo.sql
fi
