src/bin/site.dll: src/*.cs stubs/*.cs
	mkdir -p src/bin
	mcs -t:library -out:$@ -r:System.Web -r:System.Web.Extensions -r:System.Configuration $^

tmp:
	mkdir tmp

test: src/bin/site.dll tmp
	bash tests/run.sh

run: src/bin/site.dll tmp
	MONO_IOMAP=all fastcgi-mono-server4 /applications=/:$(CURDIR)/src /socket=tcp:127.0.0.1:9000 & nginx -p . -c nginx.conf -e stderr

.PHONY: test run
