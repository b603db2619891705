#!/usr/bin/env bash
# Starts the shop: the database (loaded by db/setup.sh where it can't be reached), the image
# server's stand-in (stubs/images on port 5025) and the program, in the working folder run/.
set -euo pipefail
cd "$(dirname "$0")"
PGPASSWORD=postgres psql -h localhost -U postgres -d demo_trade -c '' 2>/dev/null || bash db/setup.sh
python3 -m http.server 5025 --bind 127.0.0.1 --directory stubs >/dev/null 2>&1 &
trap 'kill $!' EXIT
mkdir -p run
# The ticket's font path, C:\Windows\Fonts\arial.ttf, is a plain file name here.
cp /usr/share/fonts/truetype/dejavu/DejaVuSans.ttf 'run/C:\Windows\Fonts\arial.ttf'
cd run && dotnet run --project ../src
