// Stand-in for the native renderer: the main loop, its clock, timers, processors (layout passes), animations,
// frame callbacks and the application lifecycle.
#include "core.h"
#include <algorithm>
#include <atomic>
#include <chrono>
#include <cmath>
#include <condition_variable>
#include <future>
#include <mutex>
#include <thread>

static const auto g_t0 = std::chrono::steady_clock::now();
static double g_skew = 0;                 // time skipped by wait_ms
static std::mutex g_mutex;
static std::condition_variable g_cv;
static bool g_woken = false;
static std::vector<std::function<void()>> g_posted;
static std::vector<std::function<void()>> g_after_frame;
static std::atomic<bool> g_running{false}, g_quit{false};
static bool g_paused = false;
static std::thread::id g_loop_thread;
static double g_last_frame = -1;

double now_ms() {
  return std::chrono::duration<double, std::milli>(std::chrono::steady_clock::now() - g_t0).count() + g_skew;
}
void wake() {
  { std::lock_guard<std::mutex> l(g_mutex); g_woken = true; }
  g_cv.notify_one();
}
void post(std::function<void()> f) {
  { std::lock_guard<std::mutex> l(g_mutex); g_posted.push_back(std::move(f)); g_woken = true; }
  g_cv.notify_one();
}
bool loop_running() { return g_running; }
bool on_loop_thread() { return !g_running || std::this_thread::get_id() == g_loop_thread; }
void run_sync(std::function<void()> f) {
  if (on_loop_thread()) { f(); return; }
  std::promise<void> done;
  post([&] { f(); done.set_value(); });
  done.get_future().wait();
}
void quit_loop() { g_quit = true; wake(); }
void after_frame(std::function<void()> f) { g_after_frame.push_back(std::move(f)); }
std::vector<void (*)()>& frame_hooks() { static std::vector<void (*)()> hooks; return hooks; }

void timer_start(Timer* t) { t->running = true; t->next = now_ms() + t->interval; }
void processor_awake(Processor* p) { __atomic_store_n(&p->awake, 1, __ATOMIC_SEQ_CST); wake(); }

// ---- Alpha functions -----------------------------------------------------------------------------------
static float bezier(const float p[4], float x) {  // cubic bezier from (0,0) to (1,1) with control points p
  auto at = [](float a, float b, float t) { float u = 1 - t; return 3 * u * u * t * a + 3 * u * t * t * b + t * t * t; };
  float lo = 0, hi = 1, t = x;
  for (int i = 0; i < 30; i++) { t = (lo + hi) / 2; if (at(p[0], p[2], t) < x) lo = t; else hi = t; }
  return at(p[1], p[3], t);
}
float alpha_apply(const Alpha& a, float t) {
  const float PI = 3.14159265f;
  if (a.user) return a.user(t);
  if (a.bezier) return bezier(a.p, t);
  switch (a.builtin) {
    case ALPHA_EASE_IN: return t * t * t;
    case ALPHA_EASE_OUT: return 1 - (1 - t) * (1 - t) * (1 - t);
    case ALPHA_EASE_IN_OUT: return t < 0.5f ? 4 * t * t * t : 1 - 4 * (1 - t) * (1 - t) * (1 - t);
    case ALPHA_EASE_IN_OUT_SINE: return 0.5f - std::cos(t * PI) / 2;
    case ALPHA_CURVE_OUT: { static const float p[4] = {0, 0, 0.2f, 1}; return bezier(p, t); }
    case ALPHA_CUBIC_BEZIER_0250: { static const float p[4] = {0.25f, 0, 0, 1}; return bezier(p, t); }
    case ALPHA_STANDARD_DECELERATE: { static const float p[4] = {0, 0, 0, 1}; return bezier(p, t); }
    default: return t;
  }
}

// ---- Animations ----------------------------------------------------------------------------------------
static Value read(Animation::Track& k) { return k.visual >= 0 ? visual_prop(k.o.get(), k.visual, k.idx) : current(k.o.get(), k.idx); }
static void write(Animation::Track& k, const Value& v, bool base) {
  if (k.visual >= 0) set_visual_prop(k.o.get(), k.visual, k.idx, v);
  else if (base) set_prop(k.o.get(), k.idx, v);
  else set_current(k.o.get(), k.idx, v);
}
static Value mix(const Value& a, const Value& b, float t) {
  Value r = b;
  if (b.t == T_BOOL || b.t == T_STRING || b.t == T_MAP || b.t == T_ARRAY) return t >= 1 ? b : a;
  for (int i = 0; i < 4; i++) r.f[i] = a.f[i] + (b.f[i] - a.f[i]) * t;
  if (b.t == T_INT) r.f[0] = std::round(r.f[0]);
  if (b.t == T_ROT) {  // normalised lerp
    float n = 0;
    for (float x : r.f) n += x * x;
    n = std::sqrt(n);
    if (n > 0) for (float& x : r.f) x /= n;
  }
  return r;
}
void anim_add(Animation* a, PropRef* p, const Value& v, const Alpha* alpha, float delay, float dur, bool by) {
  Animation::Track k;
  k.o = p->o; k.idx = p->idx; k.visual = p->visual; k.by = by; k.to = v;
  k.alpha = alpha ? *alpha : a->alpha;
  k.alpha.sub = true;
  k.delay = delay; k.dur = dur;
  a->tracks.push_back(k);
  a->duration = std::max(a->duration, delay + dur);
}
static void begin(Animation* a) {  // targets are set at play; the current value runs from `from` to them
  for (auto& k : a->tracks) {
    if (!k.o) continue;
    k.from = read(k);
    Value to = k.to;
    if (k.by) { Value base = k.visual >= 0 ? k.from : prop(k.o.get(), k.idx); for (int i = 0; i < 4; i++) to.f[i] = base.f[i] + k.to.f[i]; to.t = base.none() ? k.to.t : base.t; }
    k.begun = true;
    if (k.by) k.to = to, k.by = false;
    if (k.visual >= 0) continue;
    write(k, to, true);
    write(k, k.from, false);
  }
}
static void apply(Animation* a, float t) {
  for (auto& k : a->tracks) {
    if (!k.o || !k.begun || t < k.delay) continue;
    float local = k.dur > 0 ? std::min(1.0f, (t - k.delay) / k.dur) : 1;
    write(k, mix(k.from, k.to, alpha_apply(k.alpha, local)), false);
  }
}
static void settle(Animation* a, int how) {  // bake the current values, the final ones, or discard
  for (auto& k : a->tracks) {
    if (!k.o || !k.begun) continue;
    Value v = how == END_BAKE ? read(k) : how == END_DISCARD ? k.from : k.to;
    write(k, v, true);
    k.begun = false;
  }
}
static void finish(Animation* a, int how, bool later = false) {  // later: after the frame's notifications
  Ptr<Animation> keep(a);
  settle(a, how);
  a->state = ANIM_STOPPED;
  if (later) { after_frame([keep] { if (Signal* s = keep->findsig("finished")) s->emit((void*)keep.get()); }); return; }
  if (Signal* s = a->findsig("finished")) s->emit((void*)a);
}
void anim_play(Animation* a, float from, float delay) {
  if (a->state == ANIM_PAUSED && from < 0) { a->state = ANIM_PLAYING; a->last = now_ms(); return; }
  if (a->state == ANIM_PLAYING) settle(a, END_BAKE);
  a->progress = from < 0 ? 0 : std::min(1.0f, from);
  a->playDelay = delay;
  a->notified = false;
  a->state = ANIM_PLAYING;
  a->last = now_ms();
  begin(a);
  apply(a, a->progress * a->duration);
}
void anim_pause(Animation* a) { if (a->state == ANIM_PLAYING) a->state = ANIM_PAUSED; }
void anim_stop(Animation* a) { if (a->state != ANIM_STOPPED) finish(a, a->endAction == END_BAKE_FINAL ? END_BAKE_FINAL : a->endAction); }
void anim_clear(Animation* a) {
  if (a->state != ANIM_STOPPED) settle(a, END_BAKE);
  a->tracks.clear();
  a->state = ANIM_STOPPED;
  a->progress = 0;
  a->duration = 0;
}
static void anim_update(Animation* a, double now) {
  float dt = (float)(now - a->last) / 1000.0f;
  a->last = now;
  if (a->playDelay > 0) { a->playDelay -= dt; if (a->playDelay > 0) return; dt = -a->playDelay; a->playDelay = 0; }
  a->progress += a->duration > 0 ? dt / a->duration : 1;
  bool done = false;
  if (a->progress >= 1) {
    if (a->looping) { a->progress = std::fmod(a->progress, 1.0f); a->notified = false; }
    else { a->progress = 1; done = true; }
  }
  apply(a, a->progress * a->duration);
  if (!a->notified && a->notify > 0 && a->progress >= a->notify) {
    a->notified = true;
    if (Signal* s = a->findsig("progressReached")) s->emit((void*)a);
  }
  if (done) finish(a, a->endAction == END_DISCARD ? END_DISCARD : END_BAKE_FINAL, true);
}

// ---- The loop ------------------------------------------------------------------------------------------
void iterate() {
  drain_drops();
  std::vector<std::function<void()>> posted;
  { std::lock_guard<std::mutex> l(g_mutex); posted.swap(g_posted); }
  for (auto& f : posted) f();
  double now = now_ms();
  script_step();
  for (Timer* t : all<Timer>()) {
    if (!t->running || t->next > now) continue;
    Ptr<Timer> keep(t);
    bool again = false;
    if (Signal* s = t->findsig("tick")) for (void* f : std::vector<void*>(s->fns)) if (s->has(f)) again |= ((int (*)())f)() != 0;
    if (!again) t->running = false;
    else t->next = std::max(t->next + t->interval, now + 1);
  }
  for (Animation* a : all<Animation>()) if (a->state == ANIM_PLAYING) { Ptr<Animation> keep(a); anim_update(a, now); }
  gestures_tick();
  for (auto hook : frame_hooks()) hook();
  for (Processor* p : all<Processor>())
    if (__atomic_exchange_n(&p->awake, 0, __ATOMIC_SEQ_CST) && p->cb) { Ptr<Processor> keep(p); p->cb(); }
  relayout_all();
  float elapsed = g_last_frame < 0 ? 0.016f : (float)(now - g_last_frame) / 1000.0f;
  g_last_frame = now;
  for (FrameCallback* f : all<FrameCallback>()) if (f->added && f->cb) { Ptr<FrameCallback> keep(f); f->cb((void*)f, elapsed); }
  std::vector<std::function<void()>> after;
  after.swap(g_after_frame);
  for (auto& f : after) f();
}

static double next_deadline(double now) {
  double next = now + 100;
  for (Timer* t : all<Timer>()) if (t->running) next = std::min(next, t->next);
  bool busy = !g_after_frame.empty();
  for (Animation* a : all<Animation>()) busy |= a->state == ANIM_PLAYING;
  for (FrameCallback* f : all<FrameCallback>()) busy |= f->added;
  for (Processor* p : all<Processor>()) if (p->awake) return now;
  return busy ? std::min(next, now + 16) : next;
}

void wait_ms(double ms) {
  drain_drops();
  double target = now_ms() + ms;
  do {
    g_skew += std::max(0.0, std::min(16.0, target - now_ms()));
    iterate();
  } while (now_ms() < target);
}

void app_pause() {
  if (g_paused || !g_app || g_app->widgets) return;
  g_paused = true;
  if (Signal* s = g_app->findsig("pause")) s->emit((void*)g_app);
}
void app_resume() {
  if (!g_paused || !g_app || g_app->widgets) return;
  g_paused = false;
  if (Signal* s = g_app->findsig("resume")) s->emit((void*)g_app);
}
void app_locale(const std::string& lang, const std::string& region) {
  if (!g_app) return;
  if (!lang.empty() && lang != g_app->language) { g_app->language = lang; if (Signal* s = g_app->findsig("language")) s->emit((void*)g_app); }
  if (!region.empty() && region != g_app->region) { g_app->region = region; if (Signal* s = g_app->findsig("region")) s->emit((void*)g_app); }
}

void run_loop(App* app) {
  Ptr<App> keep(app);
  set_main_thread();
  g_loop_thread = std::this_thread::get_id();
  g_running = true;
  g_app = app;
  g_paused = true;
  if (Signal* s = app->findsig("init")) s->emit((void*)app);
  app_resume();
  script_start();
  while (!g_quit) {
    iterate();
    double now = now_ms(), next = next_deadline(now);
    std::unique_lock<std::mutex> l(g_mutex);
    if (!g_woken && next > now) g_cv.wait_for(l, std::chrono::microseconds((long long)((next - now) * 1000)), [] { return g_woken; });
    g_woken = false;
  }
  app_pause();
  if (Signal* s = app->findsig("terminate")) s->emit((void*)app);
  iterate();  // posted work left by the handlers
  g_running = false;
  g_quit = false;
}
