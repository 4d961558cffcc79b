/*
 * Sustituto de kernel32 (GetPrivateProfileString / WritePrivateProfileString), para correr bajo Mono en
 * Linux. Se compila con gcc desde Comunes/Comunes.csproj a bin/libpsnativo.so.
 *
 * Receta <dllmap> (probada con Mono 6.8): Mono aplica los <dllmap> del archivo <ensamblado>.config que está
 * junto al ensamblado que declara el [DllImport]; el .exe.config solo vale para los P/Invoke del propio .exe.
 * Así, para EvsaNor.dll va un EvsaNor.dll.config junto a él (y para un programa con sus propios DllImport,
 * en su <Programa>.exe.config), con:
 *   <configuration>
 *     <dllmap dll="kernel32" target="libpsnativo.so" os="!windows" />
 *     <dllmap dll="i:kernel32.dll" target="libpsnativo.so" os="!windows" />
 *   </configuration>
 * ("i:" = sin distinguir mayúsculas). Mono busca libpsnativo.so en la carpeta del
 * ensamblado, así que basta con que el .so esté en bin/ (y Comunes lo copia también a la carpeta de las
 * pruebas que lo referencian). En el proyecto: <None Include="X.dll.config" CopyToOutputDirectory="PreserveNewest" />.
 *
 * INI: lee y escribe el archivo de verdad. La ruta se toma como en Windows: '\' pasa a '/', se quita la
 * letra de unidad ("C:") y, si la ruta no existe tal cual, cada tramo se busca sin distinguir mayúsculas
 * (DELFIN.INI encuentra Delfin.ini). Secciones y claves sin distinguir mayúsculas, como en Windows.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <dirent.h>
#include <sys/stat.h>

#define MAXLIN 4096

/* Ruta de Windows -> ruta de Linux existente (o la mejor aproximación para crearla). */
static void ruta_linux(const char *win, char *out, size_t n)
{
    char tmp[MAXLIN], acum[MAXLIN];
    struct stat st;
    const char *p = win;
    size_t i;
    if (isalpha((unsigned char)p[0]) && p[1] == ':') p += 2;
    snprintf(tmp, sizeof tmp, "%s", p);
    for (i = 0; tmp[i]; i++) if (tmp[i] == '\\') tmp[i] = '/';
    if (stat(tmp, &st) == 0) { snprintf(out, n, "%s", tmp); return; }
    /* buscar cada tramo sin distinguir mayúsculas */
    acum[0] = 0;
    if (tmp[0] == '/') strcpy(acum, "/");
    char *tramo = strtok(tmp, "/");
    while (tramo) {
        char prueba[MAXLIN];
        const char *dir = acum[0] ? acum : ".";
        snprintf(prueba, sizeof prueba, "%s%s%s", acum,
                 (acum[0] && acum[strlen(acum) - 1] != '/') ? "/" : "", tramo);
        if (stat(prueba, &st) != 0) {
            DIR *d = opendir(dir);
            struct dirent *e;
            if (d) {
                while ((e = readdir(d)) != NULL)
                    if (strcasecmp(e->d_name, tramo) == 0) {
                        snprintf(prueba, sizeof prueba, "%s%s%s", acum,
                                 (acum[0] && acum[strlen(acum) - 1] != '/') ? "/" : "", e->d_name);
                        break;
                    }
                closedir(d);
            }
        }
        snprintf(acum, sizeof acum, "%s", prueba);
        tramo = strtok(NULL, "/");
    }
    snprintf(out, n, "%s", acum);
}

static char *recorta(char *s)
{
    char *f;
    while (*s == ' ' || *s == '\t') s++;
    f = s + strlen(s);
    while (f > s && (f[-1] == ' ' || f[-1] == '\t' || f[-1] == '\r' || f[-1] == '\n')) *--f = 0;
    return s;
}

/* Si la línea es "[seccion]", deja el nombre en nom y devuelve 1. */
static int es_seccion(const char *lin, char *nom, size_t n)
{
    char c[MAXLIN], *s, *f;
    snprintf(c, sizeof c, "%s", lin);
    s = recorta(c);
    if (*s != '[' || (f = strchr(s, ']')) == NULL) return 0;
    *f = 0;
    snprintf(nom, n, "%s", recorta(s + 1));
    return 1;
}

/* Si la línea es "clave=valor", deja ambos y devuelve 1. */
static int es_clave(const char *lin, char *clave, char *valor, size_t n)
{
    char c[MAXLIN], *s, *ig;
    snprintf(c, sizeof c, "%s", lin);
    s = recorta(c);
    if (*s == ';' || (ig = strchr(s, '=')) == NULL) return 0;
    *ig = 0;
    snprintf(clave, n, "%s", recorta(s));
    snprintf(valor, n, "%s", recorta(ig + 1));
    return 1;
}

/* Cuenta caracteres (puntos de código UTF-8), que es lo que Mono entrega a la cadena .NET. */
static int caracteres(const char *s)
{
    int n = 0;
    for (; *s; s++) if (((unsigned char)*s & 0xC0) != 0x80) n++;
    return n;
}

static int copia(char *dst, int tam, const char *src)
{
    size_t l = strlen(src);
    if (tam <= 0) return 0;
    if (l > (size_t)(tam - 1)) l = tam - 1;
    while (l > 0 && ((unsigned char)src[l] & 0xC0) == 0x80) l--; /* no cortar un carácter a la mitad */
    memcpy(dst, src, l);
    dst[l] = 0;
    return caracteres(dst);
}

int GetPrivateProfileString(const char *seccion, const char *clave, const char *def,
                            char *ret, int tam, const char *archivo)
{
    char ruta[MAXLIN], lin[MAXLIN], nom[MAXLIN], k[MAXLIN], v[MAXLIN];
    int dentro = 0;
    FILE *f;
    if (def == NULL) def = "";
    if (seccion == NULL || clave == NULL || archivo == NULL) return copia(ret, tam, def);
    ruta_linux(archivo, ruta, sizeof ruta);
    if ((f = fopen(ruta, "r")) == NULL) return copia(ret, tam, def);
    while (fgets(lin, sizeof lin, f)) {
        if (es_seccion(lin, nom, sizeof nom)) { dentro = strcasecmp(nom, seccion) == 0; continue; }
        if (dentro && es_clave(lin, k, v, sizeof k) && strcasecmp(k, clave) == 0) {
            size_t l = strlen(v);
            fclose(f);
            if (l >= 2 && (v[0] == '"' || v[0] == '\'') && v[l - 1] == v[0]) { v[l - 1] = 0; return copia(ret, tam, v + 1); }
            return copia(ret, tam, v);
        }
    }
    fclose(f);
    return copia(ret, tam, def);
}

/* clave NULL borra la sección; valor NULL borra la clave; si no, fija o agrega clave=valor. */
int WritePrivateProfileString(const char *seccion, const char *clave, const char *valor, const char *archivo)
{
    char ruta[MAXLIN], lin[MAXLIN], nom[MAXLIN], k[MAXLIN], v[MAXLIN];
    char **lineas = NULL;
    int n = 0, cap = 0, i, dentro = 0, hecho = 0, fin_sec = -1, crlf = 0;
    FILE *f;
    if (seccion == NULL || archivo == NULL) return 0;
    ruta_linux(archivo, ruta, sizeof ruta);
    if ((f = fopen(ruta, "r")) != NULL) {
        while (fgets(lin, sizeof lin, f)) {
            size_t l = strlen(lin);
            if (l && lin[l - 1] == '\n') lin[--l] = 0;
            if (l && lin[l - 1] == '\r') { lin[--l] = 0; crlf = 1; }
            if (n == cap) { cap = cap ? cap * 2 : 64; lineas = realloc(lineas, cap * sizeof *lineas); }
            lineas[n++] = strdup(lin);
        }
        fclose(f);
    }
    for (i = 0; i < n; i++) {
        if (es_seccion(lineas[i], nom, sizeof nom)) {
            dentro = strcasecmp(nom, seccion) == 0;
            if (dentro) fin_sec = i;
            if (dentro && clave == NULL) { lineas[i][0] = 1; hecho = 1; } /* 1 = línea borrada */
            continue;
        }
        if (!dentro) continue;
        if (clave == NULL) { lineas[i][0] = 1; continue; }
        if (lineas[i][0] != 0 && strspn(lineas[i], " \t") != strlen(lineas[i])) fin_sec = i;
        if (!hecho && es_clave(lineas[i], k, v, sizeof k) && strcasecmp(k, clave) == 0) {
            if (valor == NULL) lineas[i][0] = 1;
            else { snprintf(lin, sizeof lin, "%s=%s", clave, valor); free(lineas[i]); lineas[i] = strdup(lin); }
            hecho = 1;
        }
    }
    if ((f = fopen(ruta, "w")) == NULL) return 0;
    for (i = 0; i < n; i++) {
        if (lineas[i][0] != 1) fprintf(f, "%s%s", lineas[i], crlf ? "\r\n" : "\n");
        if (i == fin_sec && !hecho && clave && valor) { fprintf(f, "%s=%s%s", clave, valor, crlf ? "\r\n" : "\n"); hecho = 1; }
        free(lineas[i]);
    }
    if (!hecho && clave && valor)
        fprintf(f, "[%s]%s%s=%s%s", seccion, crlf ? "\r\n" : "\n", clave, valor, crlf ? "\r\n" : "\n");
    free(lineas);
    return fclose(f) == 0;
}
