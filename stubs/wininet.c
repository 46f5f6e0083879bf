/* Stand-in for the Windows system library wininet.dll, built as libwininet.so so that Mono
   loads it for Solvelia.Net's DllImport. Only InternetGetConnectedState is given: connected
   when a network interface other than loopback is up and running. */
#include <ifaddrs.h>
#include <net/if.h>

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(int *description, int reservedValue)
{
    struct ifaddrs *list, *ifa;
    int connected = 0;

    if (getifaddrs(&list) == 0)
    {
        for (ifa = list; ifa; ifa = ifa->ifa_next)
        {
            if ((ifa->ifa_flags & (IFF_UP | IFF_RUNNING)) == (IFF_UP | IFF_RUNNING) && !(ifa->ifa_flags & IFF_LOOPBACK))
                connected = 1;
        }
        freeifaddrs(list);
    }
    *description = connected ? INTERNET_CONNECTION_LAN : 0;
    return connected;
}
