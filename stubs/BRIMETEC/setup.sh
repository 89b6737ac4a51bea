#!/usr/bin/env bash
# Sets up the stand-in of the pharmacy management program's (BRIMETEC) single-workstation install on
# this machine, in the folder given (default ~/BRIMETEC): its database GBHMS_DB/GBHMS_Data.mdb (an
# SQLite file read through the Jet stand-in, from GBHMS_Data.sql: schema and sample data; an existing
# one is kept unless --reset) and its insurance lists YB_Data.mdb, its settings BaseInfo.dll and
# BRIMETEC.exe.Config, its receipt template TemplateReport/Ticket.frx, and the registry key
# HKCU\Software\CalmeVik\BRIMETEC\Setup that the clinic program reads (under ~/.mono/registry).
# --edition picks the edition: Person (单机版, the default) or HisPerson (门诊单机版).
# Needs mono-complete (mcs, mono, Mono.Data.Sqlite).
#   usage: stubs/BRIMETEC/setup.sh [folder] [--reset] [--edition Person|HisPerson]
#          stubs/BRIMETEC/setup.sh [folder] --edition Computers|HisComputers [--reset]   (SetupServer.cs)
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
# The multi-workstation edition (--edition Computers|HisComputers): SetupServer.cs installs it.
for arg in "$@"; do
    case "$arg" in
        Computers|HisComputers)
            work="$(mktemp -d)"; trap 'rm -rf "$work"' EXIT
            mcs -nologo -nowarn:618 -main:SetupServer -r:/usr/lib/mono/4.5/Mono.Data.Sqlite.dll -r:System.Data.dll -out:"$work/SetupServer.exe" "$here/SetupServer.cs" "$here/Setup.cs"
            mono "$work/SetupServer.exe" "$here" "$@"
            exit ;;
    esac
done
folder="$HOME/BRIMETEC"
reset=""
edition="Person"
while [ $# -gt 0 ]; do
    case "$1" in
        --reset) reset="--reset" ;;
        --edition) edition="${2:?--edition needs Person or HisPerson}"; shift ;;
        *) folder="$1" ;;
    esac
    shift
done
work="$(mktemp -d)"
trap 'rm -rf "$work"' EXIT
mcs -nologo -nowarn:618 -r:/usr/lib/mono/4.5/Mono.Data.Sqlite.dll -r:System.Data.dll -out:"$work/Setup.exe" "$here/Setup.cs"
mono "$work/Setup.exe" "$here" "$folder" $reset --edition "$edition"
