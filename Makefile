SITE = src/Code
CLIENT = src/SelfHostApp/ClientApp

build:
	mkdir -p $(SITE)/bin $(CLIENT)/bin
	mcs -t:library -out:$(SITE)/bin/Code.dll $(SITE)/*.cs stubs/ServiceModel.cs -pkg:wcf -r:System.Web,System.ServiceModel.Activation,System.Configuration
	mcs -out:$(CLIENT)/bin/ClientApp.exe $(CLIENT)/*.cs stubs/Microsoft.Http.cs -r:System.Net.Http

serve: build
	fastcgi-mono-server4 /applications=/:$(SITE) /socket=tcp:127.0.0.1:9000 &
	nginx -p . -c stubs/nginx.conf

test: build
	tests/run
