// Stand-in for the native renderer: the driver. RENDERER_SCRIPT names an input script played on the main loop
// after the application's init; `dump` prints the scene. Tests call the same commands through the exported
// CSharp_Dali_Driver_* functions.
#include "core.h"
#include <cmath>
#include <fstream>
#include <sstream>

static std::vector<std::string> g_script;
static size_t g_line = 0;
static double g_resume = 0;

static Window* default_window() {
  if (g_app && g_app->win) return g_app->win.get();
  auto ws = windows();
  return ws.empty() ? nullptr : ws.front();
}

static KeyEv make_key(const std::string& name, int state) {
  KeyEv k;
  k.name = k.logical = name;
  k.text = name.size() == 1 ? name : name == "space" ? " " : "";
  k.code = name.size() == 1 ? (unsigned char)name[0] : 0;
  k.state = state;
  k.time = (uint32_t)now_ms();
  return k;
}

bool run_script_line(const std::string& line) {
  std::istringstream in(line);
  std::string cmd, a;
  in >> cmd;
  Window* w = default_window();
  if (cmd.empty() || cmd[0] == '#') return true;
  if (cmd == "touch") {
    float x = 0, y = 0;
    int id = 0;
    in >> a >> x >> y >> id;
    int state = a == "down" ? TOUCH_DOWN : a == "up" ? TOUCH_UP : TOUCH_MOTION;
    feed_touch(w, id, state, x, y, (uint32_t)now_ms());
  } else if (cmd == "key") {
    std::string name;
    in >> a >> name;
    feed_key(w, make_key(name, a == "up" ? KEY_UP : KEY_DOWN));
  } else if (cmd == "wheel") {
    float x = 0, y = 0;
    int delta = 1;
    in >> x >> y >> delta;
    feed_wheel(w, x, y, delta, 0);
  } else if (cmd == "hover") {
    float x = 0, y = 0;
    in >> x >> y;
    feed_hover(w, TOUCH_MOTION, x, y);
  } else if (cmd == "wait") {
    double ms = 0;
    in >> ms;
    wait_ms(ms);
  } else if (cmd == "resize") {
    int width = 0, height = 0;
    in >> width >> height;
    if (w) window_resize(w, width, height);
  } else if (cmd == "pause") app_pause();
  else if (cmd == "resume") app_resume();
  else if (cmd == "language") { in >> a; app_locale(a, ""); }
  else if (cmd == "region") { in >> a; app_locale("", a); }
  else if (cmd == "widget") return widget_command(line);
  else if (cmd == "accessibility" || cmd == "screenreader") return accessibility_command(line);
  else if (cmd == "dump") { relayout_all(); fputs(dump_scene().c_str(), stdout); fflush(stdout); }
  else if (cmd == "quit") quit_loop();
  else { fprintf(stderr, "renderer: unknown script command: %s\n", line.c_str()); return false; }
  return true;
}

void script_start() {
  const char* path = getenv("RENDERER_SCRIPT");
  if (!path || !*path) return;
  std::ifstream f(path);
  if (!f) { fprintf(stderr, "renderer: cannot read RENDERER_SCRIPT %s\n", path); return; }
  for (std::string l; std::getline(f, l);) g_script.push_back(l);
  g_line = 0;
  g_resume = now_ms();
}
void script_step() {  // `wait` lets the loop run on for that time; other commands run at once
  while (g_line < g_script.size() && now_ms() >= g_resume) {
    std::string l = g_script[g_line++];
    std::istringstream in(l);
    std::string cmd;
    double ms = 0;
    in >> cmd >> ms;
    if (cmd == "wait") { g_resume = now_ms() + ms; break; }
    run_script_line(l);
  }
}

// ---- Dump ----------------------------------------------------------------------------------------------
static std::string hex(const float* c) {
  char b[16];
  auto q = [](float x) { return (int)std::lround(std::fmin(1.0f, std::fmax(0.0f, x)) * 255); };
  snprintf(b, sizeof b, "#%02x%02x%02x%02x", q(c[0]), q(c[1]), q(c[2]), q(c[3]));
  return b;
}
std::vector<void (*)(Actor*, int, std::string&)>& dump_hooks() { static std::vector<void (*)(Actor*, int, std::string&)> hooks; return hooks; }
static void dump_actor(Actor* a, int depth, std::string& out) {
  char b[256];
  Value pos = current(a, PV::POSITION);
  Vec s = size_of(a), w = world_pos(a);
  std::string line(depth * 2, ' ');
  snprintf(b, sizeof b, "%s #%u \"%s\" pos=(%g,%g) size=(%g,%g) screen=(%g,%g)", a->type.c_str(), a->id,
           prop(a, PV::NAME).s.c_str(), pos.f[0], pos.f[1], s.v[0], s.v[1], w.v[0], w.v[1]);
  line += b;
  Value c = current(a, PV::COLOR);
  if (c.f[0] != 1 || c.f[1] != 1 || c.f[2] != 1 || c.f[3] != 1) line += " color=" + hex(c.f);
  float op = current(a, PV::OPACITY).num();
  if (op != 1) { snprintf(b, sizeof b, " opacity=%g", op); line += b; }
  Value bg = prop(a, PV::BACKGROUND);
  if (bg.m) {
    int type = visual_prop(a, PV::BACKGROUND, PVisual::Type).i();
    Value mix = visual_prop(a, PV::BACKGROUND, PVisual::MixColor), url = visual_prop(a, PV::BACKGROUND, PImage::URL);
    if (type == VISUAL_COLOR && !mix.none()) line += " bg=" + hex(mix.f);
    else if (url.t == T_STRING) line += " bg=image:" + url.s;
    else if (type == VISUAL_GRADIENT) line += " bg=gradient";
    else line += " bg=visual:" + std::to_string(type);
  }
  Value shadow = visual_prop(a, PV::SHADOW, PVisual::MixColor);
  if (!shadow.none()) {  // its opacity shows in the colour's alpha
    shadow.f[3] *= visual_prop(a, PV::SHADOW, PVisual::Opacity).num();
    line += " shadow=" + hex(shadow.f);
    float blur = visual_prop(a, PV::SHADOW, PVisual::BlurRadius).num();
    Value off = visual_prop(a, PV::SHADOW, PVisual::TransformOffset);
    if (blur > 0) { snprintf(b, sizeof b, " shadowBlur=%g", blur); line += b; }
    if (off.f[0] || off.f[1]) { snprintf(b, sizeof b, " shadowOffset=(%g,%g)", off.f[0], off.f[1]); line += b; }
  }
  Value inner = visual_prop(a, PV::InnerShadow, PVisual::BorderlineColor);
  if (!inner.none()) { snprintf(b, sizeof b, " innerShadow=%g", visual_prop(a, PV::InnerShadow, PVisual::BorderlineWidth).num()); line += b + hex(inner.f); }
  Value effect = prop(a, PV::RenderEffect);
  if (effect.t == T_STRING) line += " effect=" + effect.s;
  Value r = current(a, PV::CornerRadius);
  if (r.f[0] || r.f[1] || r.f[2] || r.f[3]) { snprintf(b, sizeof b, " radius=(%g,%g,%g,%g)", r.f[0], r.f[1], r.f[2], r.f[3]); line += b; }
  Value sq = current(a, PV::CornerSquareness);
  if (sq.f[0] || sq.f[1] || sq.f[2] || sq.f[3]) { snprintf(b, sizeof b, " squareness=(%g,%g,%g,%g)", sq.f[0], sq.f[1], sq.f[2], sq.f[3]); line += b; }
  float bw = prop(a, PV::BorderlineWidth).num();
  if (bw > 0) { snprintf(b, sizeof b, " border=%g", bw); line += b + hex(prop(a, PV::BorderlineColor).f); }
  if (is_text(a)) {
    Value tc = current(a, tk(a, PText::TextColor));
    snprintf(b, sizeof b, " fontSize=%g textColor=", prop(a, tk(a, PText::PixelSize)).num());
    line += " text=\"" + shown_text(a) + "\"" + b + hex(tc.f);
    std::string ha = prop(a, tk(a, PText::HorizontalAlignment)).s, va = prop(a, tk(a, PText::VerticalAlignment)).s;
    if (ha != "BEGIN" || va != "TOP") line += " align=" + ha + "," + va;
    line += text_extras(a);
  }
  Value url = visual_prop(a, PImage::IMAGE, PImage::URL);
  if (url.t == T_STRING) line += " url=" + url.s;
  line += prop(a, PV::VISIBLE).b() ? " visible" : " hidden";
  out += line + "\n";
  for (auto hook : dump_hooks()) hook(a, depth + 1, out);
  for (auto& k : a->kids) dump_actor(k.get(), depth + 1, out);
}
std::string dump_scene() {
  std::string out;
  char b[256];
  for (Window* w : windows()) {
    snprintf(b, sizeof b, "Window #%u \"%s\" pos=(%d,%d) size=(%d,%d) bg=", w->id, w->name.c_str(), w->x, w->y, w->w, w->h);
    out += b + hex(w->bg.v) + (w->transparent ? " transparent" : "") + (w->visible ? " visible" : " hidden");
    if (w->hasInput) { snprintf(b, sizeof b, " input=(%d,%d,%d,%d)", w->input[0], w->input[1], w->input[2], w->input[3]); out += b; }
    out += "\n";
    dump_actor(w->root.get(), 1, out);
  }
  return out;
}

// ---- Driver entry points for tests (run on the loop thread when a loop runs) -------------------------------
EXPORT void CSharp_Dali_Driver_FeedTouch(int state, float x, float y) {
  run_sync([=] { feed_touch(default_window(), 0, state, x, y, (uint32_t)now_ms()); });
}
EXPORT void CSharp_Dali_Driver_FeedTouchPoint(int id, int state, float x, float y) {  // multi-touch: one point by id
  run_sync([=] { feed_touch(default_window(), id, state, x, y, (uint32_t)now_ms()); });
}
EXPORT void CSharp_Dali_Driver_FeedKey(int state, const char* name) {
  std::string n = str(name);
  run_sync([=] { feed_key(default_window(), make_key(n, state)); });
}
EXPORT void CSharp_Dali_Driver_Wait(int ms) { run_sync([=] { wait_ms(ms); }); }
EXPORT char* CSharp_Dali_Driver_Dump() {
  std::string s;
  run_sync([&] { relayout_all(); s = dump_scene(); });
  return dupstr(s);
}
EXPORT int CSharp_Dali_Driver_RunScriptLine(const char* line) {
  std::string l = str(line);
  bool ok = false;
  run_sync([&] { ok = run_script_line(l); });
  return ok;
}
