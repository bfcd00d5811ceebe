#!/bin/bash
# Stand-in for a network device's command line (not a real device): the login shell of the SSH test user,
# the program that socat runs for Telnet, and the far end of the serial pty pair.
# Prompt NAME>; "enable" asks for the enable password (NAME#); "configure terminal" until "end" (NAME(conf)#);
# "write memory"; "exit"; any other command is answered with a line that echoes it.
# FAKE_DEVICE_LOGIN=1 makes it ask for a user name and password first (Telnet and serial carry no login).
# FAKE_DEVICE_CONSOLE=1 (serial) goes back to the login prompt after logging out, as a console line does.
name=${FAKE_DEVICE_NAME:-R1}; user=${FAKE_DEVICE_USER:-admin}; pass=${FAKE_DEVICE_PASS:-admin}
enpass=${FAKE_DEVICE_ENABLE:-enable}; mode=">"
readline() { IFS= read -r "$1" || exit 0; eval "$1=\${$1%\$'\r'}"; }
while :; do mode=">"
if [ -n "$FAKE_DEVICE_LOGIN" ]; then
  while :; do
    printf 'Username: '; readline u; printf 'Password: '; readline p
    [ "$u" = "$user" ] && [ "$p" = "$pass" ] && break
    echo "% Login invalid"
  done
fi
while printf '\n%s%s' "$name" "$mode"; readline line; do
  case "$line" in
    enable) printf 'Password: '; readline p
            if [ "$p" = "$enpass" ]; then mode="#"; else echo "% Access denied"; fi ;;
    "configure terminal"|"conf t")
            if [ "$mode" = "#" ]; then mode="(conf)#"; else echo "% Invalid input: $line"; fi ;;
    end)    [ "$mode" = "(conf)#" ] && mode="#" ;;
    "write memory"|"wr")
            if [ "$mode" = "#" ]; then echo "Building configuration... [OK]"; else echo "% Invalid input: $line"; fi ;;
    exit|logout|quit)
            if [ "$mode" = "(conf)#" ]; then mode="#"; else echo "Logged out"; [ -n "$FAKE_DEVICE_CONSOLE" ] && continue 2; exit 0; fi ;;
    "")     ;;
    *)      echo "$line: done" ;;
  esac
done
exit 0; done
