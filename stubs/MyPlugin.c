/* Stand-in for the macOS notification plugin: prints each request. */
#include <stdio.h>

void *_ScheduleNotification(const char *text, int hours, int minutes, int seconds, int day, int month, int year)
{
	printf("Notification \"%s\" at %04d-%02d-%02d %02d:%02d:%02d\n", text, year, month, day, hours, minutes, seconds);
	fflush(stdout);
	return NULL;
}

void _CancelAllNotifications(void)
{
	puts("Notifications cancelled");
	fflush(stdout);
}

void _RegisterForNotification(void)
{
	puts("Registered for notifications");
	fflush(stdout);
}
