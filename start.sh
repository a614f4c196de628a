#!/bin/sh
# Starts the SQL Server stand-in on 127.0.0.1:14330 (databases in ./data, created at the first start)
# and the program with the default config file; stops the stand-in when the program ends.
cd "$(dirname "$0")"
dotnet build ImpWycBank.slnx -nologo -v q >/dev/null || exit 1
mkdir -p data
DBS=""
[ -f data/ImpWycBank.db ] || DBS="--db ImpWycBank=database/ImpWycBank.sql --db ImpWycBank=stubs/InsERT/ERP.sql --db REW=stubs/SqlServer/REW.sql"
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll 14330 data --login sa --password ImpWycBank1 $DBS > data/server.log 2>&1 &
SERVER=$!
for i in $(seq 50); do grep -q listening data/server.log && break; sleep 0.2; done
mono src/bin/Debug/net48/ImpWycBank.exe ConfigFile "$PWD/src/bin/Debug/net48/ImpWycBank.config" "$@"
kill $SERVER
