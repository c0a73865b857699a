SITE = 002_Code/src/Code

build:
	mkdir -p $(SITE)/bin
	mcs -t:library -out:$(SITE)/bin/Code.dll $(SITE)/*.cs stubs/ServiceModel.cs -pkg:wcf -r:System.Web,System.ServiceModel.Activation,System.Configuration

serve: build
	fastcgi-mono-server4 /applications=/:$(SITE) /socket=tcp:127.0.0.1:9000 &
	nginx -p . -c stubs/nginx.conf

test: build
	tests/run
