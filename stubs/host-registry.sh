#!/usr/bin/env bash
# Stand-in for Windows host data: creates HKLM\SYSTEM\CurrentControlSet\Enum (Windows' device list,
# read by ComPortNames/btComPortNames for the port search) in Mono's file registry, which does not
# have it. The list stays empty: no base station or Bluetooth scanner is found, the display runs in
# simulation. Registry folder: $MONO_REGISTRY_PATH, else Mono's default /etc/mono/registry.
set -e
mkdir -p "${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/system/currentcontrolset/enum"
