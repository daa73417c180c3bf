/* Inlocuitor pentru Shlwapi.dll din Windows (AssocQueryString, apelat din FileAssoc.cs): o biblioteca
 * libShlwapi.so pe care Mono o incarca sub acelasi nume. Pe Windows asocierea ".jar" da programul
 * care deschide fisierele .jar; aici raspunsul este programul "java" gasit in PATH-ul acestei masini
 * (calea lui reala). Pentru alte extensii sau cand nu exista java in PATH nu exista asociere.
 * Sirurile sunt UTF-16, ca in Windows (CharSet.Unicode). */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <limits.h>

#define S_OK 0u
#define S_FALSE 1u
#define E_POINTER 0x80004003u
#define E_INVALIDARG 0x80070057u
#define ERROR_NO_ASSOCIATION 0x80070483u
#define ASSOCSTR_EXECUTABLE 2

static int egal(const uint16_t *s, const char *ascii)
{
    for (; *ascii; s++, ascii++)
        if (*s == 0 || (*s | 0x20) != (*ascii | 0x20))
            return 0;
    return *s == 0;
}

/* Calea reala a programului java din PATH; 0 cand nu exista. */
static int cauta_java(char *rezultat)
{
    const char *path = getenv("PATH");
    char cale[PATH_MAX];
    while (path && *path)
    {
        const char *sfarsit = strchr(path, ':');
        size_t lungime = sfarsit ? (size_t)(sfarsit - path) : strlen(path);
        if (lungime > 0 && lungime + 6 < sizeof cale)
        {
            memcpy(cale, path, lungime);
            strcpy(cale + lungime, "/java");
            if (access(cale, X_OK) == 0 && realpath(cale, rezultat))
                return 1;
        }
        path = sfarsit ? sfarsit + 1 : NULL;
    }
    return 0;
}

uint32_t AssocQueryStringW(uint32_t flags, int32_t str, const uint16_t *pszAssoc, const uint16_t *pszExtra, uint16_t *pszOut, uint32_t *pcchOut)
{
    char java[PATH_MAX];
    if (pcchOut == NULL || pszAssoc == NULL)
        return E_INVALIDARG;
    if (str != ASSOCSTR_EXECUTABLE || !egal(pszAssoc, ".jar") || !cauta_java(java))
        return ERROR_NO_ASSOCIATION;
    uint32_t necesar = (uint32_t)strlen(java) + 1;
    if (pszOut == NULL)
    {
        *pcchOut = necesar;
        return S_FALSE;
    }
    if (*pcchOut < necesar)
    {
        *pcchOut = necesar;
        return E_POINTER;
    }
    for (uint32_t i = 0; i < necesar; i++)
        pszOut[i] = (unsigned char)java[i];
    *pcchOut = necesar;
    return S_OK;
}
