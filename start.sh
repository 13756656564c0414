#!/usr/bin/env bash
# Starts the web program on 127.0.0.1:${PORT:-8080} (nginx in front of fastcgi-mono-server4),
# building first if needed and creating the stand-in's databases in App_Data when missing.
set -euo pipefail
root="$(cd "$(dirname "$0")" && pwd)"
site="$root/WLTGJ"
port="${PORT:-8080}"
fcgi_port="${FASTCGI_PORT:-$((port + 1000))}"
export MONO_IOMAP=all

[ -f "$site/bin/WLTGJ.dll" ] || dotnet build "$root/Backend.sln" -v q -nologo
stand_in="$site/bin/SqlServerStandIn.exe"
mono "$stand_in" create "$site/App_Data" RalmevelSystemData "$root/DBUtility/Database/RalmevelSystemData.sql" "$root/stubs/seed-system.sql"
mono "$stand_in" create "$site/App_Data" Demo001 "$root/DBUtility/Database/AccountSet.sql" "$root/stubs/seed-account.sql"

run="$(mktemp -d)"
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run;
    fastcgi_temp_path $run;
    server {
        listen 127.0.0.1:$port;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$fcgi_port;
        }
        root $site;
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi_port /printlog=false &
fcgi=$!
trap 'kill $fcgi 2>/dev/null; rm -rf "$run"' EXIT
echo "serving http://127.0.0.1:$port/"
nginx -c "$run/nginx.conf"
