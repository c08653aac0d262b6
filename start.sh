#!/bin/sh
# Starts VellaNo on the user's display, logged in as the user named as the first argument (else
# the UserName setting of src/App.config). Starts MariaDB and creates the vellano database when
# needed.
set -e
cd "$(dirname "$0")"
sh ./database.sh vellano
dotnet build VellaNo.sln
cd src/bin/Debug
MONO_IOMAP=all exec mono VellaNo.exe "$@"
