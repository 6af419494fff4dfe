#!/usr/bin/env bash
# Builds the program, starts the search service stand-in of stubs/ on 127.0.0.1:8731 (the
# address in src/App.config) and runs the main window under Mono.
set -e
cd "$(dirname "$0")"
dotnet build src/BookMarkManager.csproj -o build
python3 stubs/SearchService/search_service.py 8731 &
service=$!
trap 'kill $service' EXIT
mono build/BookMarkManager.exe
