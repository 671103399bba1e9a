/* Stand-in for the native hash64 library that 002_PD2Bundle/src/Hash64.cs loads:
   Bob Jenkins' 64-bit byte hash, built by PD2Bundle.csproj with gcc. */
#include <stdint.h>

static void mix(uint64_t *a, uint64_t *b, uint64_t *c)
{
    static const int s[4][3] = {{43, 9, 8}, {38, 23, 5}, {35, 49, 11}, {12, 18, 22}};
    for (int i = 0; i < 4; i++)
    {
        *a -= *b; *a -= *c; *a ^= *c >> s[i][0];
        *b -= *c; *b -= *a; *b ^= *a << s[i][1];
        *c -= *a; *c -= *b; *c ^= *b >> s[i][2];
    }
}

/* The first n (at most 8) bytes of k, little-endian. */
static uint64_t word(const unsigned char *k, uint64_t n)
{
    uint64_t w = 0;
    while (n-- > 0) w = w << 8 | k[n];
    return w;
}

uint64_t Hash(const unsigned char *k, uint64_t length, uint64_t level)
{
    uint64_t a = level, b = level, c = 0x9e3779b97f4a7c13ULL, len = length;
    for (; len >= 24; k += 24, len -= 24)
    {
        a += word(k, 8);
        b += word(k + 8, 8);
        c += word(k + 16, 8);
        mix(&a, &b, &c);
    }
    c += length;
    a += word(k, len < 8 ? len : 8);
    if (len > 8) b += word(k + 8, len < 16 ? len - 8 : 8);
    if (len > 16) c += word(k + 16, len - 16) << 8;
    mix(&a, &b, &c);
    return c;
}
