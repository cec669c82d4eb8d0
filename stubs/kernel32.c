/*
 * Stand-in for kernel32 off Windows: only GetPrivateProfileString, the one Win32 call that
 * Metadados.INIFile makes. Built with gcc into libkernel32.so beside the binaries that use
 * Metadados, where Mono finds it for [DllImport("kernel32")].
 *
 * It reads the INI file, finds key=value under [section] (names compared without case, values
 * trimmed) and copies the value, or the default when the file, the section or the key is missing,
 * cut to size-1 characters. Returns the number of characters copied.
 */
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static char *apara(char *s)
{
    char *fim;
    while (isspace((unsigned char)*s)) s++;
    fim = s + strlen(s);
    while (fim > s && isspace((unsigned char)fim[-1])) fim--;
    *fim = '\0';
    return s;
}

static int copia(const char *valor, char *retorno, int tamanho)
{
    int n;
    if (retorno == NULL || tamanho <= 0) return 0;
    n = (int)strlen(valor);
    if (n > tamanho - 1) n = tamanho - 1;
    memcpy(retorno, valor, (size_t)n);
    retorno[n] = '\0';
    return n;
}

int GetPrivateProfileString(const char *secao, const char *chave, const char *padrao,
                            char *retorno, int tamanho, const char *arquivo)
{
    char linha[4096];
    int naSecao = 0;
    FILE *f = arquivo ? fopen(arquivo, "r") : NULL;
    if (padrao == NULL) padrao = "";
    if (f == NULL) return copia(padrao, retorno, tamanho);

    while (fgets(linha, sizeof linha, f) != NULL)
    {
        char *s = apara(linha);
        char *igual;
        if (*s == '[')
        {
            char *fecha = strchr(s, ']');
            if (fecha != NULL) *fecha = '\0';
            naSecao = secao != NULL && strcasecmp(apara(s + 1), secao) == 0;
            continue;
        }
        if (!naSecao || *s == ';' || (igual = strchr(s, '=')) == NULL) continue;
        *igual = '\0';
        if (chave != NULL && strcasecmp(apara(s), chave) == 0)
        {
            int n = copia(apara(igual + 1), retorno, tamanho);
            fclose(f);
            return n;
        }
    }
    fclose(f);
    return copia(padrao, retorno, tamanho);
}
