# Stand-in for a network time server (SNTP) on this machine, for runs of the
# CorrectLocalTimeSetter: answers each request with this machine's own time.
# Usage: python3 time_server_standin.py [port]   (port 123, the program's setting, needs root)
import socket, struct, sys, time

server = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
server.bind(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 123))
while True:
    request, client = server.recvfrom(48)
    now = time.time() + 2208988800  # seconds since 1900
    # Leap indicator 0, version 3, mode 4 (server); transmit time at byte 40.
    server.sendto(bytes([0x1C]) + bytes(39) + struct.pack("!II", int(now), int(now % 1 * 2**32)), client)
