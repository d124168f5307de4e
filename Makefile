STUB = stubs/mxdev.dll.so

all: $(STUB)
	dotnet build 001_WatchDog
	dotnet build 003_SerialInterface

$(STUB): stubs/mxdev.c
	gcc -shared -fPIC -pthread -Wall -o $@ $<

test: $(STUB)
	LD_LIBRARY_PATH=$(CURDIR)/stubs dotnet test tests

.PHONY: all test
