#!/bin/bash
# Installs the Debian packages that the build, the tests and the start need (run as root).
export DEBIAN_FRONTEND=noninteractive
apt-get update -q && apt-get install -y -q mono-complete libgdiplus xvfb xdotool imagemagick par2 7zip libsqlite3-0 gcc openssl >/dev/null
