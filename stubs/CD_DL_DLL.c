/* Stand-in for CD_DL_DLL.dll, the native driver of the speed-camera detector, and for the device
   itself. Built as libCD_DL_DLL.so beside FentaLix.exe, with the entry points CdDlDll declares.
   The device is a key=value text file (port, serial, firmware, distributor, database, module,
   waves, busy) named by the environment variable CD_DL_DEVICE; with no such file no device is
   connected, and a busy one never reports back on a database update. Updates write the file
   back. Answers use CdDlDll.InternalReturnCode's numbers. */
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define KEYS 8
static const char *keys[KEYS] = {"port", "serial", "firmware", "distributor", "database", "module", "waves", "busy"};
enum { PORT, SERIAL, FIRMWARE, DISTRIBUTOR, DATABASE, MODULE, WAVES, BUSY };
static char device[KEYS][1024];
static int dump_port;

/* Reads the device file; 0 when no device is connected. */
static int load(void)
{
    const char *name = getenv("CD_DL_DEVICE");
    char line[1200];
    FILE *f = name ? fopen(name, "r") : NULL;
    if (!f) return 0;
    memset(device, 0, sizeof device);
    while (fgets(line, sizeof line, f)) {
        char *eq = strchr(line, '=');
        if (!eq) continue;
        *eq = 0;
        line[strcspn(line, "\r")] = 0;
        eq[1 + strcspn(eq + 1, "\r\n")] = 0;
        for (int i = 0; i < KEYS; i++)
            if (strcmp(line, keys[i]) == 0) snprintf(device[i], sizeof device[i], "%s", eq + 1);
    }
    fclose(f);
    return 1;
}

static void save(void)
{
    FILE *f = fopen(getenv("CD_DL_DEVICE"), "w");
    if (!f) return;
    for (int i = 0; i < KEYS; i++) fprintf(f, "%s=%s\n", keys[i], device[i]);
    fclose(f);
}

/* A Windows path as a Unix one: '\' reads as '/'. */
static void unix_path(char *out, size_t size, const char *path, const char *file)
{
    snprintf(out, size, "%s%s%s", path, file ? "/" : "", file ? file : "");
    for (char *p = out; *p; p++) if (*p == '\\') *p = '/';
}

/* First line of a file, without its line end; -1 when the file can't be opened. */
static int first_line(const char *path, char *line, size_t size)
{
    FILE *f = fopen(path, "r");
    if (!f) return -1;
    if (!fgets(line, (int)size, f)) line[0] = 0;
    line[strcspn(line, "\r\n")] = 0;
    fclose(f);
    return 0;
}

static int in_dump_mode(unsigned char port)
{
    return load() && dump_port != 0 && dump_port == port && atoi(device[PORT]) == port;
}

/* Version in the first line of a firmware file, as the two firmware calls read it. */
static int firmware_version(const char *filepath, char *version)
{
    char path[1024], line[256], *end;
    unix_path(path, sizeof path, filepath, NULL);
    if (first_line(path, line, sizeof line) < 0) return 0x20;
    strtod(line, &end);
    if (end == line || *end) return 0x22;
    strcpy(version, line);
    return 0x25;
}

int WP_CD_DL_READ_DLL_VERSION(char *version)
{
    strcpy(version, "CD_DL stand-in 1.0");
    return 0x15;
}

int WP_CD_DL_AUTO_INTO_DUMP_MODE(int64_t *comPort)
{
    if (!load()) return 0x04;
    dump_port = atoi(device[PORT]);
    comPort[0] = dump_port;
    return 0x18;
}

int WP_CD_DL_INTO_DUMP_MODE(unsigned char comPort)
{
    if (!load() || atoi(device[PORT]) != comPort) return 0x03;
    dump_port = comPort;
    return 0x18;
}

int WP_CD_DL_EXIT_DUMP_MODE(void)
{
    dump_port = 0;
    return 0x19;
}

int WP_CD_DL_READ_DEVICE_INFORMATION(unsigned char comPort, int64_t *serialNumber, char *firmwareVersion,
                                     char *distributorName, char *databaseVersion, char *moduleName)
{
    if (!in_dump_mode(comPort)) return 0x1A;
    serialNumber[0] = atoll(device[SERIAL]);
    strcpy(firmwareVersion, device[FIRMWARE]);
    strcpy(distributorName, device[DISTRIBUTOR]);
    strcpy(databaseVersion, device[DATABASE]);
    strcpy(moduleName, device[MODULE]);
    return 0x1D;
}

int WP_CD_DL_Read_BinFile_FW_Version(char *version, const char *filepath)
{
    return firmware_version(filepath, version);
}

int WP_CD_DL_FW_UPGRADE(unsigned char comPort, const char *filepath)
{
    char version[256];
    int result;
    if (!in_dump_mode(comPort)) return 0x1A;
    result = firmware_version(filepath, version);
    if (result != 0x25) return result;
    strcpy(device[FIRMWARE], version);
    save();
    return 0x23;
}

int WP_CD_DL_UPDATE_CAMERA_DB(unsigned char comPort, const char *folder)
{
    char path[1024], line[1024];
    if (!in_dump_mode(comPort)) return 0x1A;
    if (device[BUSY][0]) return 0x0C;
    unix_path(path, sizeof path, folder, "CameraDB.sr");
    if (first_line(path, line, sizeof line) < 0) return 0x33;
    if (!line[0]) return 0x34;
    strcpy(device[DATABASE], line);
    save();
    return 0x31;
}

int WP_CD_DL_UPDATE_WAVE_FILE(unsigned char comPort, const char *folder)
{
    char path[1024], file[1300], waves[1024] = "";
    struct dirent *entry;
    struct stat st;
    long long total = 0;
    DIR *dir;
    if (!in_dump_mode(comPort)) return 0x1A;
    unix_path(path, sizeof path, folder, NULL);
    if (!(dir = opendir(path))) return 0x10;
    while ((entry = readdir(dir))) {
        size_t n = strlen(entry->d_name);
        if (n < 5 || strcmp(entry->d_name + n - 4, ".wav") != 0) continue;
        snprintf(file, sizeof file, "%s/%s", path, entry->d_name);
        if (stat(file, &st) == 0) total += st.st_size;
        if (strlen(waves) + n + 2 < sizeof waves)
            strcat(strcat(waves, waves[0] ? "," : ""), entry->d_name);
    }
    closedir(dir);
    if (!waves[0]) return 0x10;
    if (total > 768 * 1024) return 0x36;
    strcpy(device[WAVES], waves);
    save();
    return 0x35;
}

int WP_CD_DL_TEST_WAVE_FILE(unsigned char comPort)
{
    if (!in_dump_mode(comPort)) return 0x1A;
    return device[WAVES][0] ? 0x01 : 0x10;
}
