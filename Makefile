# Builds the library and the chart stand-in into src/Bin and the SQLite db; starts and stops the site
# (Apache with mod_mono; mod-mono-server4 runs as the user who starts it); runs the tests on their own ports.
WEB_PORT ?= 8080
MONO_PORT ?= 9000
RUN := $(CURDIR)/run/$(WEB_PORT)
export WEB_PORT MONO_PORT RUN
MCS := mcs -nologo -target:library
APACHE := apache2 -f $(CURDIR)/apache.conf

all: src/Bin/TellaVexLibrary.dll src/Bin/System.Web.DataVisualization.dll src/App_Data/FMS.db

src/Bin/TellaVexLibrary.dll: $(wildcard TellaVexLibrary/*.cs)
	mkdir -p src/Bin
	$(MCS) -out:$@ -r:System.Web -r:System.Data -r:System.Configuration -r:Mono.Data.Sqlite $^

src/Bin/System.Web.DataVisualization.dll: $(wildcard stubs/*.cs)
	mkdir -p src/Bin
	$(MCS) -out:$@ -r:System.Web -r:System.Drawing $^

src/App_Data/FMS.db: src/App_Data/FMS.sql
	rm -f $@
	sqlite3 $@ < $<

start: all
	mkdir -p $(RUN)
	setsid nohup mod-mono-server4 --address 127.0.0.1 --port $(MONO_PORT) --applications /:$(CURDIR)/src \
		--nonstop > $(RUN)/mono.log 2>&1 < /dev/null & echo $$! > $(RUN)/mono.pid
	$(APACHE) -k start
	for i in $$(seq 180); do curl -sf -o /dev/null http://127.0.0.1:$(WEB_PORT)/Login.aspx && break; sleep 1; done
	@echo "Site: http://127.0.0.1:$(WEB_PORT)/Login.aspx"

stop:
	-$(APACHE) -k stop
	-[ -f $(RUN)/mono.pid ] && kill $$(cat $(RUN)/mono.pid); rm -f $(RUN)/mono.pid
	for i in $$(seq 50); do [ -f $(RUN)/apache.pid ] || break; sleep 0.2; done

test:
	rm -f src/App_Data/FMS.db
	$(MAKE) start WEB_PORT=8181 MONO_PORT=9181
	SITE_URL=http://127.0.0.1:8181 FMS_DB=$(CURDIR)/src/App_Data/FMS.db dotnet test tests; \
		status=$$?; $(MAKE) stop WEB_PORT=8181 MONO_PORT=9181; exit $$status

.PHONY: all start stop test
