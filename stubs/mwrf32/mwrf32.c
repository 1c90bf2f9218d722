/*
 * Stand-in for the card reader driver mwrf32.dll (and mwrf32_URF_N.dll) that 005 GarveToClass
 * (CardMHNewClass, URF_N) calls through DllImport: a Mifare One (S50, 1K) reader on a COM port.
 * There is no reader here. This library plays the reader and the card on it: the card is a
 * 1024-byte file of 64 blocks of 16 bytes (block 4*s+3 of sector s is its trailer: key A in bytes
 * 0-5, access bits 6-9, key B 10-15). The file is named by the environment variable MWRF32_CARD,
 * else "mwrf32_card.bin" in the current folder. No file = no card on the reader; an empty file =
 * a blank card from the factory (all keys FFFFFFFFFFFF), laid out on first use.
 * Only the functions that 005 and Calmebex.Peripheral call are here. Built by
 * GarveTo.Class/GarveTo.Class.csproj as libmwrf32.so; GarveTo.Class.dll.config maps both DLL
 * names to it for Mono.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define BLOCKS 64
#define BLOCK 16

static const unsigned char default_key[6] = {0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF};
static unsigned char loaded_key[2][16][6];   /* [A/B][序号] keys loaded into the reader */
static int keys_ready;
static unsigned char card[BLOCKS * BLOCK];
static int selected;                         /* request + anticoll + select done */
static int auth_sector = -1;                 /* sector whose key was proved */

static const char *card_path(void)
{
    const char *p = getenv("MWRF32_CARD");
    return (p && *p) ? p : "mwrf32_card.bin";
}

/* Reads the card on the reader into memory; 0 when there is one. */
static int load_card(void)
{
    FILE *f = fopen(card_path(), "rb");
    if (!f) return -1;
    size_t n = fread(card, 1, sizeof card, f);
    fclose(f);
    if (n == 0) {                            /* blank card: zero data, factory trailers */
        memset(card, 0, sizeof card);
        for (int s = 0; s < 16; s++) {
            unsigned char *t = card + (s * 4 + 3) * BLOCK;
            memcpy(t, default_key, 6);
            t[6] = 0xFF; t[7] = 0x07; t[8] = 0x80; t[9] = 0x69;
            memcpy(t + 10, default_key, 6);
        }
        return 0;
    }
    return n == sizeof card ? 0 : -1;
}

static int save_card(void)
{
    FILE *f = fopen(card_path(), "wb");
    if (!f) return -1;
    size_t n = fwrite(card, 1, sizeof card, f);
    fclose(f);
    return n == sizeof card ? 0 : -1;
}

/* port 0-13 = COM1-COM14, baud one of the reader's rates; the handle is > 0. */
int rf_init(short port, int baud)
{
    if (port < 0 || port > 13) return -1;
    if (baud != 9600 && baud != 14400 && baud != 19200 && baud != 38400 && baud != 57600 && baud != 115200) return -1;
    if (!keys_ready) {
        for (int k = 0; k < 2; k++) for (int i = 0; i < 16; i++) memcpy(loaded_key[k][i], default_key, 6);
        keys_ready = 1;
    }
    selected = 0; auth_sector = -1;
    return port + 1;
}

short rf_exit(int icdev) { selected = 0; auth_sector = -1; return 0; }

short rf_beep(int icdev, int msec) { return icdev > 0 ? 0 : -1; }

/* 30 bytes of reader status: its version text. */
short rf_get_status(int icdev, unsigned char *state)
{
    if (icdev <= 0) return -1;
    memset(state, 0, 30);
    memcpy(state, "mwrf32 stand-in V1.0", 20);
    return 0;
}

/* mode 0/4: key A, 1/5: key B; 4/5 load keybuff, 0/1 the default key. secnr: key number 0-15. */
short rf_load_key(int icdev, int mode, int secnr, unsigned char *keybuff)
{
    if (icdev <= 0 || secnr < 0 || secnr > 15) return -1;
    memcpy(loaded_key[mode & 1][secnr], mode >= 4 ? keybuff : default_key, 6);
    return 0;
}

static int hexval(unsigned char c)
{
    if (c >= '0' && c <= '9') return c - '0';
    if (c >= 'a' && c <= 'f') return c - 'a' + 10;
    if (c >= 'A' && c <= 'F') return c - 'A' + 10;
    return 0;
}

/* len ASCII hex digits -> len/2 bytes. */
short a_hex(unsigned char *asc, unsigned char *hex, int len)
{
    for (int i = 0; i + 1 < len; i += 2) hex[i / 2] = (unsigned char)(hexval(asc[i]) << 4 | hexval(asc[i + 1]));
    return 0;
}

/* Bytes -> hex digits. 005's one caller gives an output as long as len, so at most len digits are
   written (len/2 bytes), never past its buffer. */
short hex_a(unsigned char *hex, unsigned char *asc, int len)
{
    static const char digits[] = "0123456789ABCDEF";
    for (int i = 0; i + 1 < len; i += 2) { asc[i] = digits[hex[i / 2] >> 4]; asc[i + 1] = digits[hex[i / 2] & 15]; }
    return 0;
}

short rf_reset(int icdev, int msec) { selected = 0; auth_sector = -1; return icdev > 0 ? 0 : -1; }

/* A card answers when its file is there; tag type 0x0004 = Mifare One S50. */
short rf_request(int icdev, int mode, unsigned short *tagtype)
{
    if (icdev <= 0 || load_card() != 0) return 1;
    *tagtype = 0x0004;
    return 0;
}

/* The serial number is the first 4 bytes of block 0 (the maker's block). */
short rf_anticoll(int icdev, int bcnt, unsigned int *snr)
{
    if (icdev <= 0 || load_card() != 0) return 1;
    memcpy(snr, card, 4);
    return 0;
}

short rf_select(int icdev, unsigned int snr, unsigned char *size)
{
    unsigned int have;
    if (icdev <= 0 || load_card() != 0) return 1;
    memcpy(&have, card, 4);
    if (have != snr) return 1;
    *size = 8;                               /* 8 Kbit */
    selected = 1; auth_sector = -1;
    return 0;
}

/* Proves the sector's key: mode 0/4 key A, 1/5 key B; 0/1 the default key, 4/5 the loaded one.
   A key that differs from the one in the card's trailer is refused. */
short rf_authentication(int icdev, int mode, int secnr)
{
    const unsigned char *key;
    if (icdev <= 0 || !selected || secnr < 0 || secnr > 15 || load_card() != 0) return 1;
    key = mode >= 4 ? loaded_key[mode & 1][secnr] : default_key;
    if (memcmp(key, card + (secnr * 4 + 3) * BLOCK + ((mode & 1) ? 10 : 0), 6) != 0) {
        auth_sector = -1;
        return 4;                            /* 认证失败 */
    }
    auth_sector = secnr;
    return 0;
}

short rf_read(int icdev, int blocknr, unsigned char *databuff)
{
    if (icdev <= 0 || blocknr < 0 || blocknr >= BLOCKS || blocknr / 4 != auth_sector || load_card() != 0) return 1;
    memcpy(databuff, card + blocknr * BLOCK, BLOCK);
    return 0;
}

short rf_write(int icdev, int blocknr, unsigned char *databuff)
{
    if (icdev <= 0 || blocknr <= 0 || blocknr >= BLOCKS || blocknr / 4 != auth_sector || load_card() != 0) return 1;
    memcpy(card + blocknr * BLOCK, databuff, BLOCK);
    return save_card() == 0 ? 0 : 1;
}
