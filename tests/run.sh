#!/bin/sh
# Builds, serves the example site with the test pages, runs all the tests, stops the server.
set -e
here=$(cd "$(dirname "$0")" && pwd)
sh "$here/../example/serve.sh" "$here/pages"
trap 'sh "$here/../example/serve.sh" stop' EXIT
dotnet test "$here/RadComboBox.Tests" "$@"
