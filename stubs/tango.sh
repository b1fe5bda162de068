#!/bin/sh
# Stand-in for what the Tango installation leaves on a machine: two CUPS printers (stand-in devices),
# DESCRIP.INI with the HL number above the client's build output, and the registry values that point
# the client at the Tango Cloud server stand-in (stubs/CloudServer) on this machine. Safe to run again.
set -e
HL=Q/4200
lpstat -r | grep -q 'is running' || cupsd
for printer in Office Warehouse; do
    lpadmin -p $printer -E -v file:///dev/null
done
output="$(dirname "$0")/../CybeLio/bin/Debug"
mkdir -p "$output"
printf '[LICENCIA]\nNUMEROLLAVE=%s\n' $HL > "$output/DESCRIP.INI"
key="HKEY_LOCAL_MACHINE\\\\SOFTWARE\\\\Quaberio\\\\$HL"
csharp -e "Microsoft.Win32.Registry.SetValue(\"$key\", \"HLMachine\", \"localhost\");
Microsoft.Win32.Registry.SetValue(\"$key\", \"TangoCloudPort\", 8090);"
