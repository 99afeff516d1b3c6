/*
 * Stand-in for the MK9 temperature sensor: a Modbus RTU slave on libmodbus at 9600 baud,
 * 8 data bits, no parity, 2 stop bits.
 * Usage: sensor PORT ADDRESS [hN=VALUE | iN=VALUE ...]
 * hN sets holding register N, iN input register N (0-based); all others start at zero.
 * Functions 3, 4 and 16 are answered from that table, and writes are kept. Requests for
 * another address get no answer.
 */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <modbus.h>

#define REGISTERS 32

int main(int argc, char **argv)
{
	uint8_t query[MODBUS_RTU_MAX_ADU_LENGTH];
	modbus_mapping_t *map;
	modbus_t *ctx;
	int i, rc;

	if (argc < 3) {
		fprintf(stderr, "usage: %s PORT ADDRESS [hN=VALUE | iN=VALUE ...]\n", argv[0]);
		return 2;
	}
	map = modbus_mapping_new(0, 0, REGISTERS, REGISTERS);
	for (i = 3; i < argc; i++) {
		char *value;
		long n = strtol(argv[i] + 1, &value, 10);
		uint16_t *table = argv[i][0] == 'h' ? map->tab_registers
			: argv[i][0] == 'i' ? map->tab_input_registers : NULL;
		if (!table || *value != '=' || n < 0 || n >= REGISTERS) {
			fprintf(stderr, "bad register setting: %s\n", argv[i]);
			return 2;
		}
		table[n] = (uint16_t)strtol(value + 1, NULL, 0);
	}
	ctx = modbus_new_rtu(argv[1], 9600, 'N', 8, 2);
	if (!ctx || modbus_set_slave(ctx, atoi(argv[2])) == -1 || modbus_connect(ctx) == -1) {
		fprintf(stderr, "%s: %s\n", argv[1], modbus_strerror(errno));
		return 1;
	}
	for (;;) {
		rc = modbus_receive(ctx, query);
		if (rc > 0)
			modbus_reply(ctx, query, rc, map);
		else if (rc == -1 && errno != ETIMEDOUT && errno < MODBUS_ENOBASE)
			break; /* the port is gone */
	}
	fprintf(stderr, "%s: %s\n", argv[1], modbus_strerror(errno));
	modbus_close(ctx);
	modbus_free(ctx);
	modbus_mapping_free(map);
	return 1;
}
