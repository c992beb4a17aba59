/*
 * Stand-in for grdspactivate.dll, the licence activation library (not served here). A licence
 * service with nothing behind it: it writes no request and accepts no licence, so activation is
 * always refused. The codes are those of the callers' GrdSpE enumeration.
 */
#include <wchar.h>

#define GRDSPE_ACTIVATION_ERROR 0x7E
#define GRDSPE_INVALID_LICENSE_FILE 0x133

/* Writing the request for the activation server: refused, no file is written. */
int PrepareSPLicenseToSendW(const wchar_t *licenseTemplate, const char *serialNumber, const wchar_t *outFile)
{
    (void)licenseTemplate;
    (void)serialNumber;
    (void)outFile;
    return GRDSPE_ACTIVATION_ERROR;
}

/* Taking the licence file the activation server sent back: no licence file is accepted. */
int ActivateSPLicenseFileFromServerW(const wchar_t *fromServerFile)
{
    (void)fromServerFile;
    return GRDSPE_INVALID_LICENSE_FILE;
}
