#!/bin/sh
# Builds everything and runs the tests under mono and Xvfb; the tests start the SQL stand-in themselves.
set -e
cd "$(dirname "$0")"
dotnet build ImpWycBank.slnx -nologo -v q
RUNNER=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
set +e
xvfb-run -a mono "$RUNNER" tests/ImpWycBank.Tests/bin/Debug/net48/ImpWycBank.Tests.dll -noshadow -parallel none -xml /tmp/impwycbank-tests.xml
RC=$?
python3 -c "import xml.etree.ElementTree as E; a=E.parse('/tmp/impwycbank-tests.xml').getroot().find('assembly'); print(a.get('passed'), 'passed,', int(a.get('failed'))+int(a.get('errors', 0)), 'failed')" || echo "0 passed, 1 failed"
exit $RC
