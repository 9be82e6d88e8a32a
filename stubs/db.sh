#!/usr/bin/env bash
# Starts MariaDB, the stand-in for the product's SQL Server, and loads the schema. Safe to run twice.
set -e
service mariadb start >/dev/null
mysql < "$(dirname "$0")/schema.sql"
