#!/bin/sh
echo "hello.sh ran"
