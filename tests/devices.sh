#!/bin/bash
# Starts (start) or stops (stop) the fake network devices the remote-login tests reach, all on 127.0.0.1:
#   SSH    127.0.0.1:2222  user ndadev / password admin, login shell = stubs/device/fake-device.sh
#   Telnet 127.0.0.1:2323  socat running the fake device (asks admin / admin itself)
#   Serial /dev/ttyUSB90 (also /tmp/nda-serial0) socat pty pair whose other end runs the fake device (asks admin /
#          admin); named ttyUSB* so that Mono's SerialPort.GetPortNames lists it. The test process needs
#          LD_PRELOAD=/tmp/nda-devices/pty-modem-lines.so (built here from stubs/device/pty-modem-lines.c).
# The enable password is "enable" everywhere.
set -u
root=$(cd "$(dirname "$0")/.." && pwd); run=/tmp/nda-devices; shell=/usr/local/bin/nda-fake-device
case "${1:-start}" in
start)
  mkdir -p $run; install -m 755 "$root/stubs/device/fake-device.sh" $shell
  grep -qx $shell /etc/shells || echo $shell >> /etc/shells
  id ndadev >/dev/null 2>&1 || useradd -M -d /tmp -s $shell ndadev
  echo 'ndadev:admin' | chpasswd
  [ -f $run/hostkey ] || ssh-keygen -q -t ed25519 -N '' -f $run/hostkey
  mkdir -p /run/sshd
  cat > $run/sshd_config <<CFG
ListenAddress 127.0.0.1
Port 2222
HostKey $run/hostkey
PasswordAuthentication yes
KbdInteractiveAuthentication yes
UsePAM no
PidFile $run/sshd.pid
AllowUsers ndadev
CFG
  /usr/sbin/sshd -f $run/sshd_config
  FAKE_DEVICE_LOGIN=1 setsid socat TCP-LISTEN:2323,bind=127.0.0.1,reuseaddr,fork EXEC:$shell,pty,stderr,setsid,sane </dev/null >/dev/null 2>&1 &
  echo $! > $run/telnet.pid
  FAKE_DEVICE_LOGIN=1 FAKE_DEVICE_CONSOLE=1 setsid socat PTY,link=/dev/ttyUSB90,raw,echo=0 EXEC:$shell,pty,stderr,setsid,sane,icrnl=0 </dev/null >/dev/null 2>&1 &
  echo $! > $run/serial.pid; ln -sfn /dev/ttyUSB90 /tmp/nda-serial0
  # Mono's SerialPort.Open sets DTR/RTS, which a pty refuses: the test process preloads this stand-in.
  gcc -shared -fPIC -O2 -o $run/pty-modem-lines.so "$root/stubs/device/pty-modem-lines.c" -ldl
  sleep 1 ;;
stop)
  for p in sshd telnet serial; do [ -f $run/$p.pid ] && kill "$(cat $run/$p.pid)" 2>/dev/null; rm -f $run/$p.pid; done; rm -f /tmp/nda-serial0 ;;
esac
