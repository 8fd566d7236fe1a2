#!/bin/sh
# Builds the library and serves this example site on 127.0.0.1 under Apache with mod_mono,
# from a copy under /tmp (site files, bin/, RadControls/). The pages of the folder given
# as $1, if any, join the site. "serve.sh stop" stops the server.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
site=/tmp/radcombobox-site
port=${PORT:-8089}
conf=$site.d/apache.conf
apache2 -f $conf -k stop 2>/dev/null || true
pkill -f "mod-mono-server.*$site" 2>/dev/null || true
[ "$1" != stop ] || exit 0
dotnet build "$top/RadComboBox.Net2.csproj" -c Release -nologo -v q -o $site.d/bin
rm -rf $site && mkdir -p $site/bin
cp -r "$top/example/." "$top/RadControls" $site/
[ -z "$1" ] || cp -r "$1/." $site/
cp $site.d/bin/*.dll $site/bin/
chmod -R a+rX $site $site.d && chown www-data $site.d
cat > $conf <<CONF
ServerRoot $site.d
PidFile $site.d/apache.pid
ErrorLog $site.d/error.log
LoadModule mpm_prefork_module /usr/lib/apache2/modules/mod_mpm_prefork.so
LoadModule authz_core_module /usr/lib/apache2/modules/mod_authz_core.so
LoadModule mime_module /usr/lib/apache2/modules/mod_mime.so
LoadModule mono_module /usr/lib/apache2/modules/mod_mono.so
Listen 127.0.0.1:$port
User www-data
Group www-data
TypesConfig /dev/null
ServerName localhost
MonoServerPath default /usr/bin/mod-mono-server4
MonoApplications default "/:$site"
MonoUnixSocket default $site.d/mono.sock
MonoSetEnv default HOME=$site.d
<Location />
	SetHandler mono
	Require all granted
</Location>
CONF
apache2 -f $conf -k start
echo "http://127.0.0.1:$port/Default.aspx"
