/* Stand-in for Windows' winmm.dll multimedia timer (timeSetEvent/timeKillEvent) on Linux, built
 * as libwinmm.so. Each timer is a detached thread that calls the callback every uDelay ms;
 * timeKillEvent only marks the timer, it does not wait for a callback that is running. */
#include <pthread.h>
#include <stdlib.h>
#include <time.h>

typedef void (*timer_proc)(unsigned int id, unsigned int msg, void *user, unsigned int dw1, unsigned int dw2);

struct timer {
    unsigned int id;
    unsigned int delay;
    timer_proc proc;
    void *user;
    int periodic;
    volatile int killed;
    struct timer *next;
};

static struct timer *timers;
static unsigned int next_id = 1;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static void *run(void *arg)
{
    struct timer *t = arg;
    struct timespec ts = { t->delay / 1000, (long)(t->delay % 1000) * 1000000L };
    do {
        nanosleep(&ts, NULL);
        if (t->killed)
            break;
        t->proc(t->id, 0, t->user, 0, 0);
    } while (t->periodic && !t->killed);
    return NULL;
}

unsigned int timeSetEvent(unsigned int uDelay, unsigned int uResolution, timer_proc proc,
                          unsigned int dwUser, int fuEvent)
{
    pthread_t thread;
    struct timer *t = calloc(1, sizeof *t);
    (void)uResolution;
    if (t == NULL)
        return 0;
    t->delay = uDelay;
    t->proc = proc;
    t->user = (void *)(unsigned long)dwUser;
    t->periodic = fuEvent & 1; /* TIME_PERIODIC */
    pthread_mutex_lock(&lock);
    t->id = next_id++;
    t->next = timers;
    timers = t;
    pthread_mutex_unlock(&lock);
    if (pthread_create(&thread, NULL, run, t) != 0) {
        t->killed = 1;
        return 0;
    }
    pthread_detach(thread);
    return t->id;
}

/* The timer record is kept, not freed, since its thread may still be inside a callback. */
unsigned int timeKillEvent(unsigned int uTimerID)
{
    struct timer *t;
    unsigned int result = 97; /* MMSYSERR_INVALPARAM */
    pthread_mutex_lock(&lock);
    for (t = timers; t != NULL; t = t->next) {
        if (t->id == uTimerID && !t->killed) {
            t->killed = 1;
            result = 0;
        }
    }
    pthread_mutex_unlock(&lock);
    return result;
}
