#!/usr/bin/env bash
# Stand-in for the cable and the MK9 sensor: a pty pair from socat, with the stand-in sensor
# (sensor.c) on one end. It prints the other end's path, to type into the program's Port box;
# the program runs with LD_PRELOAD=stubs/ioctl_shim.so (see ioctl_shim.c).
# Usage: stubs/sensor.sh ADDRESS [hN=VALUE | iN=VALUE ...]
# Runs until it is stopped (Ctrl-C or kill), then stops the pair and the sensor.
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=/tmp/valdedex-port
sensor_port=/tmp/valdedex-sensor
make -s -C "$here"
rm -f "$port" "$sensor_port"
socat pty,raw,echo=0,link="$port" pty,raw,echo=0,link="$sensor_port" &
socat_pid=$!
trap 'kill $socat_pid $sensor_pid 2>/dev/null' EXIT
trap 'exit 0' INT TERM
while [ ! -e "$port" ] || [ ! -e "$sensor_port" ]; do sleep 0.05; done
"$here/sensor" "$sensor_port" "$@" &
sensor_pid=$!
echo "$port"
wait $sensor_pid
