// Stand-in for the native renderer: input. Touch, hover and wheel are hit-tested against visible, sensitive
// actors in window coordinates; intercept signals run from the top down, then the event bubbles up from the
// hit actor until a callback consumes it. Keys go to the focused actor's chain, then to the window; unused
// keys edit text fields and move the focus. Gestures are recognised from the touch stream.
#include "core.h"
#include <algorithm>
#include <cmath>
#include <regex>

TouchEv g_last_touch, g_last_hover;
KeyEv g_last_key;
uint32_t g_double_tap_ms = 300, g_long_press_ms = 500, g_tap_ms = 500;
float g_pinch_distance = 10;
static std::map<int, Ptr<Actor>> g_captured;     // actor that got the down of each touch device
static std::map<int, std::pair<float, float>> g_points;  // active touch points by device

static bool listens(Actor* a, const char* s) { Signal* g = a->findsig(s); return g && !g->fns.empty(); }
static bool inside(Actor* a, float x, float y) {
  Vec p = world_pos(a), s = size_of(a);
  return x >= p.v[0] + a->touchOffset[0] && x < p.v[0] + s.v[0] + a->touchOffset[1] &&
         y >= p.v[1] + a->touchOffset[3] && y < p.v[1] + s.v[1] + a->touchOffset[2];
}
// Front-most actor under (x, y) for which `ok` holds; hidden or insensitive subtrees are skipped.
static Actor* pick(Actor* a, float x, float y, const std::function<bool(Actor*)>& ok) {
  if (!prop(a, PV::VISIBLE).b() || !prop(a, PV::SENSITIVE).b()) return nullptr;
  for (int i = (int)a->kids.size() - 1; i >= 0; i--)
    if (Actor* r = pick(a->kids[i].get(), x, y, ok)) return r;
  Value ui = prop(a, PV::UserInteractionEnabled);
  return (ui.none() || ui.b()) && inside(a, x, y) && ok(a) ? a : nullptr;
}
static Actor* hit_test(Window* w, float x, float y, const char* kind, TouchEv* ev) {
  return pick(w->root.get(), x, y, [&](Actor* a) {
    if (listens(a, "hitTest")) return a->findsig("hitTest")->emit_until((void*)a, (void*)ev);
    return listens(a, kind);
  });
}
static void localize(TouchEv& ev, Actor* a) {
  Vec p = world_pos(a);
  for (auto& pt : ev.pts) { pt.local.v[0] = pt.screen.v[0] - p.v[0]; pt.local.v[1] = pt.screen.v[1] - p.v[1]; }
}
// Intercept from the top down to the target, then the event itself from the target up.
static bool deliver(Actor* target, const char* intercept, const char* kind, TouchEv* tev, void* ev, Actor** consumer) {
  std::vector<Ptr<Actor>> chain;
  for (Actor* a = target; a; a = a->parent) chain.insert(chain.begin(), Ptr<Actor>(a));
  for (auto& a : chain) {
    if (!listens(a.get(), intercept)) continue;
    if (tev) localize(*tev, a.get());
    if (a->findsig(intercept)->emit_until((void*)a.get(), ev)) { target = a.get(); break; }
  }
  for (Ptr<Actor> a(target); a; a = Ptr<Actor>(a->parent)) {
    if (!listens(a.get(), kind)) continue;
    if (tev) localize(*tev, a.get());
    if (a->findsig(kind)->emit_until((void*)a.get(), ev)) { if (consumer) *consumer = a.get(); return true; }
  }
  return false;
}

static void gestures_feed(Window* w, TouchEv& ev);

void feed_touch(Window* w, int device, int state, float x, float y, uint32_t time) {
  if (!w) return;
  bool outside = w->hasInput && (x < w->input[0] || y < w->input[1] || x >= w->input[0] + w->input[2] || y >= w->input[1] + w->input[3]);
  if (outside && !g_points.count(device)) return;  // a touch that starts outside the input region is not the window's
  Ptr<Window> keepw(w);
  TouchEv ev;
  ev.sub = true;
  ev.time = time;
  TouchPt pt;
  pt.device = device; pt.state = state;
  pt.screen.v[0] = x; pt.screen.v[1] = y;
  ev.pts.push_back(pt);
  if (state == TOUCH_UP || state == TOUCH_INTERRUPTED) g_points.erase(device);
  else g_points[device] = {x, y};
  for (auto& kv : g_points) {
    if (kv.first == device) continue;
    TouchPt o;
    o.device = kv.first; o.state = TOUCH_MOTION;
    o.screen.v[0] = kv.second.first; o.screen.v[1] = kv.second.second;
    ev.pts.push_back(o);
  }
  Ptr<Actor> target(hit_test(w, x, y, "touch", &ev));
  auto cap = g_captured.find(device);
  if (state == TOUCH_DOWN) g_captured[device] = target;
  else if (cap != g_captured.end() && cap->second && cap->second->onScene && prop(cap->second.get(), PV::CaptureAllTouchAfterStart).b()) target = cap->second;
  for (auto& p : ev.pts) p.hit = target;
  if (target) deliver(target.get(), "interceptTouch", "touch", &ev, &ev, nullptr);
  if (state == TOUCH_UP || state == TOUCH_INTERRUPTED) g_captured.erase(device);
  g_last_touch = ev;
  gestures_feed(w, ev);
  for (auto hook : touch_hooks()) hook(w, ev);
}
std::vector<void (*)(Window*, TouchEv&)>& touch_hooks() { static std::vector<void (*)(Window*, TouchEv&)> hooks; return hooks; }

void feed_hover(Window* w, int state, float x, float y) {
  if (!w) return;
  TouchEv ev;
  ev.sub = true;
  ev.time = (uint32_t)now_ms();
  TouchPt pt;
  pt.state = state;
  pt.screen.v[0] = x; pt.screen.v[1] = y;
  ev.pts.push_back(pt);
  Ptr<Actor> target(hit_test(w, x, y, "hover", &ev));
  ev.pts[0].hit = target;
  if (target) deliver(target.get(), "", "hover", &ev, &ev, nullptr);
  g_last_hover = ev;
}

void feed_wheel(Window* w, float x, float y, int delta, int direction) {
  if (!w) return;
  WheelEv ev;
  ev.sub = true;
  ev.delta = delta; ev.direction = direction; ev.time = (uint32_t)now_ms();
  ev.point.v[0] = x; ev.point.v[1] = y;
  Ptr<Actor> target(pick(w->root.get(), x, y, [](Actor* a) { return listens(a, "wheel") || listens(a, "interceptWheel"); }));
  if (target) deliver(target.get(), "interceptWheel", "wheel", nullptr, &ev, nullptr);
}

static size_t byte_at(const std::string& t, int n) {  // byte offset of UTF-8 character n (or the end)
  size_t i = 0;
  for (; i < t.size(); i++) if (((unsigned char)t[i] & 0xC0) != 0x80 && n-- == 0) break;
  return i;
}
// The filter type (0 accepted, 1 rejected) that keeps `ch` out: each is a regular expression a character must
// match (accepted) or must not match (rejected); an empty or invalid one filters nothing.
static int filtered(Actor* a, const std::string& ch) {
  Value f = prop(a, tk(a, PText::InputFilter));
  for (int type = 0; f.m && type < 2; type++) {
    Value* re = f.m->find(type);
    try { if (re && !re->s.empty() && std::regex_match(ch, std::regex(re->s)) != (type == 0)) return type; } catch (const std::regex_error&) {}
  }
  return -1;
}
// A typed key edits the text at the cursor (Left/Right move it); the cursor follows, raising CursorPositionChanged.
static void edit_text(Actor* a, const KeyEv& k) {
  if (!prop(a, tk(a, PText::EnableEditing)).b()) return;
  std::string t = prop(a, tk(a, PText::TEXT)).s;
  int len = 0;
  for (unsigned char ch : t) len += (ch & 0xC0) != 0x80;
  int old = prop(a, tk(a, PText::PrimaryCursorPosition)).i(), pos = old;
  Ptr<Actor> keep(a);
  if (k.name == "Left" || k.name == "Right") {
    pos = std::max(0, std::min(len, pos + (k.name == "Left" ? -1 : 1)));
  } else if (k.name == "BackSpace") {
    if (pos == 0) return;
    t.erase(byte_at(t, pos - 1), byte_at(t, pos) - byte_at(t, pos - 1));
    pos--;
  } else {
    std::string add = k.name == "Return" ? (a->type == "TextEditor" ? "\n" : "") : k.text;
    if (add.empty() || ((unsigned char)add[0] < 32 && add != "\n")) return;
    // Typing over a selection replaces it.
    int s0 = prop(a, tk(a, PText::SelectedTextStart)).i(), s1 = prop(a, tk(a, PText::SelectedTextEnd)).i();
    if (s1 > s0 && s1 <= len && filtered(a, add) < 0) {
      t.erase(byte_at(t, s0), byte_at(t, s1) - byte_at(t, s0));
      len -= s1 - s0;
      pos = s0;
      set_prop(a, tk(a, PText::SelectedText), Value::S(""));
      set_prop(a, tk(a, PText::SelectedTextStart), Value::I(0));
      set_prop(a, tk(a, PText::SelectedTextEnd), Value::I(0));
      if (Signal* s = a->findsig("selectionCleared")) s->emit((void*)a);
    }
    if (len >= prop(a, tk(a, PText::MaxLength)).i()) {
      if (Signal* s = a->findsig("maxLengthReached")) s->emit((void*)a);
      return;
    }
    if (int type = filtered(a, add); type >= 0) {
      if (Signal* s = a->findsig("inputFiltered")) s->emit((void*)a, type);
      return;
    }
    t.insert(byte_at(t, pos), add);
    pos++;
  }
  set_prop(a, tk(a, PText::TEXT), Value::S(t));
  set_prop(a, tk(a, PText::PrimaryCursorPosition), Value::I(pos));
  if (pos != old) if (Signal* s = a->findsig("cursorPositionChanged")) s->emit((void*)a, (uint32_t)old);
}

void feed_key(Window* w, const KeyEv& key) {
  g_last_key = key;
  KeyEv ev = key;
  ev.sub = true;
  bool used = false;
  for (Ptr<Actor> a(focused()); a && !used; a = Ptr<Actor>(a->parent))
    if (listens(a.get(), "keyEvent")) used = a->findsig("keyEvent")->emit_until((void*)a.get(), (void*)&ev);
  if (!used && w) if (Signal* s = w->findsig("key")) s->emit((void*)&ev);
  if (used || key.state != KEY_DOWN) return;
  Actor* f = focused();
  if (f && (f->type == "TextField" || f->type == "TextEditor")) { edit_text(f, key); return; }
  int dir = key.name == "Left" ? FOCUS_LEFT : key.name == "Right" ? FOCUS_RIGHT : key.name == "Up" ? FOCUS_UP
          : key.name == "Down" ? FOCUS_DOWN : key.name == "Tab" ? FOCUS_FORWARD : -1;
  if (dir >= 0) if (Actor* n = next_focus(f, dir)) set_focus(n);
}

// ---- Gestures ------------------------------------------------------------------------------------------
Detector::Detector(int k) : Obj(k == G_TAP ? "TapGestureDetector" : k == G_LONGPRESS ? "LongPressGestureDetector"
                                : k == G_PAN ? "PanGestureDetector" : k == G_PINCH ? "PinchGestureDetector" : "RotationGestureDetector"),
                            kind(k) {}

static bool emit(Detector* d, Gesture& g, float x, float y) {
  Actor* a = d->actor.get();
  if (!a) return false;
  Vec p = world_pos(a);
  g.kind = d->kind;
  g.sub = true;  // lives on the stack of the recognizer
  g.source = 2;  // GestureSource.Touch
  g.time = (uint32_t)now_ms();
  g.screen.v[0] = x; g.screen.v[1] = y;
  g.local.v[0] = x - p.v[0]; g.local.v[1] = y - p.v[1];
  Ptr<Detector> keep(d);
  Ptr<Actor> keepa(a);
  if (Signal* s = d->findsig("detected")) s->emit((void*)a, (void*)&g);
  return true;
}
static bool recognize(Detector* d, TouchEv& ev) {
  if (ev.pts.empty()) return false;
  TouchPt& p = ev.pts[0];
  float x = p.screen.v[0], y = p.screen.v[1];
  double now = now_ms();
  uint32_t n = (uint32_t)ev.pts.size();
  Gesture g;
  if (p.state == TOUCH_DOWN && n == 1) {
    d->active = true; d->started = false;
    d->sx = d->lx = x; d->sy = d->ly = y; d->t0 = d->tl = now;
    d->d0 = 0; d->lastScale = 1; d->lastRot = 0;
    return false;
  }
  if (!d->active) return false;
  float moved = std::hypot(x - d->sx, y - d->sy);
  bool up = p.state == TOUCH_UP || p.state == TOUCH_INTERRUPTED;
  bool used = false;
  switch (d->kind) {
    case G_TAP:
      if (moved > 20 || n > 1) { d->active = false; break; }
      if (!up) break;
      d->active = false;
      if (now - d->t0 > g_tap_ms || p.state == TOUCH_INTERRUPTED) break;  // an interrupted touch is no tap
      d->taps = now - d->lastTap <= g_double_tap_ms ? d->taps + 1 : 1;
      d->lastTap = now;
      if (d->taps >= d->minTaps && d->taps <= d->maxTaps) { g.count = d->taps; g.state = GS_STARTED; used = emit(d, g, x, y); }
      if (d->taps >= d->maxTaps) d->taps = 0;
      break;
    case G_LONGPRESS:
      if (!d->started && (moved > 20 || up)) { d->active = false; break; }
      if (up) { g.state = GS_FINISHED; used = emit(d, g, x, y); d->active = false; }
      break;
    case G_PAN: {
      if (n < d->minTouches || n > d->maxTouches) break;
      float dt = std::max(1.0, now - d->tl) / 1000.0f;
      if (!d->started && !up && moved > 15) { d->started = true; g.state = GS_STARTED; }
      else if (d->started) g.state = up ? GS_FINISHED : GS_CONTINUING;
      else { if (up) d->active = false; break; }
      g.count = n;
      g.displacement.v[0] = g.screenDisplacement.v[0] = x - d->lx;
      g.displacement.v[1] = g.screenDisplacement.v[1] = y - d->ly;
      g.velocity.v[0] = g.screenVelocity.v[0] = (x - d->lx) / dt / 1000;  // pixels per millisecond
      g.velocity.v[1] = g.screenVelocity.v[1] = (y - d->ly) / dt / 1000;
      d->lx = x; d->ly = y; d->tl = now;
      used = emit(d, g, x, y);
      if (up) d->active = false;
      break;
    }
    case G_PINCH:
    case G_ROTATION: {
      if (n < 2) {
        if (up && d->started) { g.state = GS_FINISHED; g.scale = d->lastScale; g.rotation = d->lastRot; used = emit(d, g, d->lx, d->ly); }
        if (up) d->active = false;
        break;
      }
      TouchPt* p1 = &ev.pts[0]; TouchPt* p2 = &ev.pts[1];  // by device id, whichever point moved
      if (p2->device < p1->device) std::swap(p1, p2);
      x = p1->screen.v[0]; y = p1->screen.v[1];
      float x2 = p2->screen.v[0], y2 = p2->screen.v[1];
      float dist = std::hypot(x2 - x, y2 - y), ang = std::atan2(y2 - y, x2 - x);
      float cx = (x + x2) / 2, cy = (y + y2) / 2;
      if (d->d0 == 0) { d->d0 = std::max(dist, 1.0f); d->a0 = ang; d->tl = now; break; }
      float scale = dist / d->d0, rot = std::remainder(ang - d->a0, 6.2831853f);
      bool change = d->kind == G_PINCH ? std::fabs(dist - d->d0) > g_pinch_distance : std::fabs(rot) > 0.05f;
      if (!d->started && !change) break;
      g.state = d->started ? (up ? GS_FINISHED : GS_CONTINUING) : GS_STARTED;
      d->started = true;
      g.scale = scale; g.rotation = rot;
      g.speed = (scale - d->lastScale) / (float)(std::max(1.0, now - d->tl) / 1000.0);
      d->lastScale = scale; d->lastRot = rot; d->lx = cx; d->ly = cy; d->tl = now;
      used = emit(d, g, cx, cy);
      if (up) d->active = false;
      break;
    }
  }
  return used;
}
static void gestures_feed(Window* w, TouchEv& ev) {
  if (ev.pts.empty()) return;
  auto dets = all<Detector>();
  if (ev.pts[0].state == TOUCH_DOWN && ev.pts.size() == 1) {  // each kind goes to the front-most actor with a detector of it
    for (int kind = G_TAP; kind <= G_ROTATION; kind++) {
      auto has = [&](Actor* a) { for (Detector* d : dets) if (d->kind == kind && std::count(d->attached.begin(), d->attached.end(), a)) return true; return false; };
      Actor* a = pick(w->root.get(), ev.pts[0].screen.v[0], ev.pts[0].screen.v[1], has);
      for (Detector* d : dets)
        if (d->kind == kind && !d->attached.empty()) {
          d->active = false;
          d->actor = a && std::count(d->attached.begin(), d->attached.end(), a) ? Ptr<Actor>(a) : Ptr<Actor>();
        }
    }
  }
  for (Detector* d : dets) if (!d->attached.empty() && d->actor) recognize(d, ev);
}
bool gesture_handle(Detector* d, Actor* a, TouchEv* t) {
  if (!t || t->pts.empty()) return false;
  if (t->pts[0].state == TOUCH_DOWN) d->actor = a;
  return recognize(d, *t);
}
void gestures_tick() {
  double now = now_ms();
  for (Detector* d : all<Detector>())
    if (d->kind == G_LONGPRESS && d->active && !d->started && d->actor && now - d->t0 >= g_long_press_ms) {
      d->started = true;
      Gesture g;
      g.state = GS_STARTED;
      emit(d, g, d->sx, d->sy);
    }
}
