#!/bin/bash
# Serves src/ on http://127.0.0.1:8080/: Mono's fastcgi-mono-server4 behind nginx.
# scripts/web.sh start | stop
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
run=$top/run
src=$top/src
port=${WEB_PORT:-8080}
fcgi=${FASTCGI_PORT:-9123}
mkdir -p "$run"
stop() {
    [ -f "$run/nginx.pid" ] && kill "$(cat "$run/nginx.pid")" 2>/dev/null || true
    [ -f "$run/fastcgi.pid" ] && kill "$(cat "$run/fastcgi.pid")" 2>/dev/null || true
    rm -f "$run/nginx.pid" "$run/fastcgi.pid"
    sleep 1
}
case "$1" in
stop) stop ;;
start)
    stop
    cat > "$run/nginx.conf" <<CONF
worker_processes 1;
daemon on;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 256; }
http {
    include /etc/nginx/mime.types;
    access_log $run/nginx-access.log;
    client_body_temp_path $run/nginx-body;
    fastcgi_temp_path $run/nginx-fastcgi;
    proxy_temp_path $run/nginx-proxy;
    uwsgi_temp_path $run/nginx-uwsgi;
    scgi_temp_path $run/nginx-scgi;
    client_max_body_size 20m;
    charset utf-8;
    server {
        listen 127.0.0.1:$port;
        root $src;
        index Default.aspx;
        location ~* (^/bin/|^/obj/|\.cs$|\.config$) { deny all; }
        location ~* \.(aspx|ashx|axd)$ {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$fcgi;
        }
    }
}
CONF
    MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$src" /socket=tcp:127.0.0.1:$fcgi \
        > "$run/fastcgi.log" 2>&1 &
    echo $! > "$run/fastcgi.pid"
    /usr/sbin/nginx -c "$run/nginx.conf" -p "$run"
    # The first request compiles the site; wait for the login page.
    for i in $(seq 1 120); do
        code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$port/Default.aspx" || true)
        [ "$code" = 200 ] && exit 0
        sleep 1
    done
    echo "the site did not answer on port $port; see $run/fastcgi.log" >&2
    exit 1 ;;
*) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
