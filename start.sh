#!/usr/bin/env bash
# 启动网站：fastcgi-mono-server4 运行 src/Youth，nginx 在 127.0.0.1:${PORT:-8080} 上把请求经 FastCGI 交给它。
# 先构建：dotnet build src/Youth。Ctrl+C 同时停止两者。
set -eu
site=$(cd "$(dirname "$0")/src/Youth" && pwd)
port=${PORT:-8080}
fcgi_port=${FCGI_PORT:-9000}
conf=$(mktemp -d)

cat > "$conf/nginx.conf" <<CONF
daemon off;
pid $conf/nginx.pid;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:$port;
        root $site;
        location = / { rewrite ^ /Default.aspx last; }
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$fcgi_port;
        }
    }
}
CONF

fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:"$fcgi_port" &
fcgi=$!
trap 'kill $fcgi 2>/dev/null; rm -rf "$conf"' EXIT
echo "http://127.0.0.1:$port/"
nginx -e stderr -p "$conf" -c "$conf/nginx.conf"
