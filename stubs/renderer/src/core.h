// Stand-in for the native renderer (libdali2-csharp-binder.so): the shared core every export file uses.
// An in-memory scene with objects, property tables, signals, a main loop, input and a script driver.
#pragma once
#include <cstdint>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <deque>
#include <functional>
#include <list>
#include <map>
#include <memory>
#include <string>
#include <vector>
#include "keys.h"

#define EXPORT extern "C" __attribute__((visibility("default")))
#define GET(T, p) get<T>((void*)(p), __func__)

// ---- Every pointer handed to the managed side starts with a Head -------------------------------------------
// Two families: refcounted scene objects (Obj), reached through a fresh Ref per creator/getter call; and plain
// data (Value, Map, Array, Vec, events...) whose pointer is its own handle. Sub-objects (signals, map values,
// event fields) live inside their owner and are never deleted by the managed side (sub = true).
constexpr uint32_t MAGIC = 0x53544E44;
struct Head {
  uint32_t magic = MAGIC;
  bool sub = false;
  virtual ~Head() { magic = 0; }
};

struct Obj;
struct Ref : Head { Obj* o; explicit Ref(Obj* x); ~Ref(); };

void ref(Obj* o);
void unref(Obj* o);  // destroys at zero; main thread only (drop() queues deletes from other threads)

template <class T> struct Ptr {  // intrusive strong reference
  T* p = nullptr;
  Ptr() {}
  Ptr(T* x) : p(x) { if (p) ref(p); }
  Ptr(const Ptr& o) : p(o.p) { if (p) ref(p); }
  Ptr& operator=(const Ptr& o) { if (o.p) ref(o.p); if (p) unref(p); p = o.p; return *this; }
  ~Ptr() { if (p) unref(p); }
  T* operator->() const { return p; }
  T* get() const { return p; }
  operator T*() const { return p; }
};

Head* head(void* p);            // the Head behind a pointer, or null when it is not one of ours
Obj* obj(void* p);              // Ref -> its object; Obj -> itself; else null
void fail(const char* fmt, ...); // report a bad call to the managed pending-exception callback
template <class T> T* cast(void* p) {  // no error report
  Head* h = head(p);
  if (!h) return nullptr;
  if (auto r = dynamic_cast<Ref*>(h)) return dynamic_cast<T*>((Head*)r->o);
  return dynamic_cast<T*>(h);
}
template <class T> T* get(void* p, const char* fn) {
  T* t = cast<T>(p);
  if (!t) fail("%s: invalid handle %p", fn, p);
  return t;
}
void* handle(Obj* o);           // new Ref to o (null for null): what every creator/getter returns
void drop(void* p);             // any Delete*: thread-safe; Ref -> unref, owned data -> delete, else nothing
char* dupstr(const std::string& s);  // malloc'd copy for string returns
void set_main_thread();              // the loop thread owns the scene; other threads' deletes are queued
void drain_drops();                  // run queued deletes (main thread)
std::string str(const char* s);      // null-safe

// ---- Values ------------------------------------------------------------------------------------------------
struct Map;
struct Array;
struct Value : Head {
  int t = T_NONE;
  float f[4] = {0, 0, 0, 0};  // float/int/bool in f[0]; vectors, rect (x,y,w,h), extents, rotation
  std::string s;
  std::unique_ptr<Map> m;
  std::unique_ptr<Array> a;
  Value() {}
  Value(const Value& o);
  Value& operator=(const Value& o);
  static Value B(bool b) { Value v; v.t = T_BOOL; v.f[0] = b; return v; }
  static Value I(int i) { Value v; v.t = T_INT; v.f[0] = (float)i; return v; }
  static Value F(float x) { Value v; v.t = T_FLOAT; v.f[0] = x; return v; }
  static Value S(const std::string& s) { Value v; v.t = T_STRING; v.s = s; return v; }
  static Value V(int n, float x, float y, float z = 0, float w = 0) {  // n = 2, 3, 4
    Value v; v.t = n == 2 ? T_VEC2 : n == 3 ? T_VEC3 : T_VEC4; v.f[0] = x; v.f[1] = y; v.f[2] = z; v.f[3] = w; return v;
  }
  static Value T(int type, float x, float y, float z, float w) { Value v = V(4, x, y, z, w); v.t = type; return v; }
  static Value M(const Map& m);
  static Value A(const Array& a);
  float num() const;   // bool/int/float as float
  int i() const { float n = num(); return n >= 2147483647.f ? INT32_MAX : (int)n; }  // int.MaxValue rounds up as a float
  bool b() const { return num() != 0; }
  bool none() const { return t == T_NONE; }
  std::string text() const;  // string, or a short text form of the value
};
struct Key { bool isStr = false; int i = 0; std::string s; };
struct Map : Head {
  std::list<std::pair<Key, Value>> items;
  Map() {}
  Map(const Map& o) : Head(), items(o.items) { for (auto& kv : items) kv.second.sub = true; }
  Map& operator=(const Map& o) { items = o.items; for (auto& kv : items) kv.second.sub = true; return *this; }
  Value* find(int k);
  Value* find(const std::string& k);
  Value& set(int k, const Value& v);        // insert or replace
  Value& set(const std::string& k, const Value& v);
  void remove(int k);
  void remove(const std::string& k);
};
struct Array : Head {
  std::deque<Value> items;
  Array() {}
  Array(const Array& o) : Head(), items(o.items) { for (auto& v : items) v.sub = true; }
  Array& operator=(const Array& o) { items = o.items; for (auto& v : items) v.sub = true; return *this; }
  void push(const Value& v) { items.push_back(v); items.back().sub = true; }
};
// Vector2/3/4, Uint16Pair, Int32Pair, Rectangle, Extents, Radian, Degree, Rotation, TimePeriod, PropertyCondition.
struct Vec : Head {
  float v[4] = {0, 0, 0, 0};
  Vec() {}
  Vec(float x, float y, float z = 0, float w = 0) { v[0] = x; v[1] = y; v[2] = z; v[3] = w; }
  Vec(const Vec& o) : Head() { memcpy(v, o.v, sizeof v); }
  Vec& operator=(const Vec& o) { memcpy(v, o.v, sizeof v); return *this; }
};
// Rotation is stored as a quaternion (x, y, z, w).
void quat_from_axis(float angle, float ax, float ay, float az, float out[4]);
void quat_mul(const float a[4], const float b[4], float out[4]);

// ---- Signals -----------------------------------------------------------------------------------------------
// Connect stores the managed function pointer; emit calls every pointer still connected, in connect order.
// Managed bool = 4-byte int: bool callbacks are declared with int.
struct Signal : Head {
  std::vector<void*> fns;
  void connect(void* f) { if (f) fns.push_back(f); }
  void disconnect(void* f);
  bool has(void* f) const;
  template <class... A> void emit(A... a) {
    auto copy = fns;
    for (void* f : copy) if (has(f)) ((void (*)(A...))f)(a...);
  }
  template <class... A> bool emit_until(A... a) {  // stops at the first callback returning true
    auto copy = fns;
    for (void* f : copy) if (has(f) && ((int (*)(A...))f)(a...)) return true;
    return false;
  }
};

// ---- Objects -----------------------------------------------------------------------------------------------
struct Obj : Head {
  int refs = 0;
  uint32_t id;
  std::string type;                      // type name shown by dump ("View", "TextLabel", "Window"...)
  std::map<std::string, Signal> sigs;    // per-object signals by name, created on first use
  std::map<int, Value> props;            // property table by index (DaliPropertyKey / keys.h)
  std::map<std::string, int> names;      // registered custom property names
  explicit Obj(const std::string& type);
  ~Obj() override;
  Signal& sig(const std::string& name) { Signal& s = sigs[name]; s.sub = true; return s; }
  Signal* findsig(const std::string& name) { auto it = sigs.find(name); return it == sigs.end() ? nullptr : &it->second; }
};
Obj* find_obj(uint32_t id);  // live object by id
template <class T> std::vector<Ptr<T>> all() {  // live objects of a type (timers...), kept alive by the list
  extern std::map<uint32_t, Obj*> g_objects;
  std::vector<Ptr<T>> r;
  for (auto& kv : g_objects) if (auto t = dynamic_cast<T*>(kv.second)) if (t->refs > 0) r.push_back(t);
  return r;
}

struct Window;
struct Actor : Obj {
  Actor* parent = nullptr;
  std::vector<Ptr<Actor>> kids;       // back to front
  bool layer = false;
  Window* win = nullptr;              // set on a window's root layer
  bool onScene = false;
  std::map<int, Value> cur;           // animated current values (cleared when the animation ends)
  std::vector<Ptr<Obj>> renderers;
  bool keyFocusable = false, focusableInTouch = false, focusableChildren = true;
  int touchOffset[4] = {0, 0, 0, 0};  // left, right, bottom, top
  bool resourcePending = false;       // image/visual set, ResourceReady not yet emitted
  float laidW = -1, laidH = -1;       // size at the last OnRelayout
  explicit Actor(const std::string& type);
  ~Actor() override;
};
Actor* new_actor(const std::string& type);    // View, TextLabel, TextField, TextEditor, ImageView, Layer...
Obj* new_visual_renderer();                   // the renderer a visual adds to its actor once loaded (exports_render.cpp)
void add_child(Actor* parent, Actor* child);  // re-parents, fires OnScene
void remove_child(Actor* parent, Actor* child);
void unparent(Actor* a);
void reorder(Actor* a, int how, Actor* target);  // sibling order: RAISE, LOWER, TOP, BOTTOM, ABOVE, BELOW
enum { RAISE, LOWER, TOP, BOTTOM, ABOVE, BELOW };
Actor* find_child(Actor* a, const std::function<bool(Actor*)>& pred);  // depth-first, a included
Actor* layer_of(Actor* a);
Window* window_of(Actor* a);
bool is_text(Actor* a);  // TextLabel/TextField/TextEditor
int tk(Actor* a, int offset);  // text property index of a text control: its base (1000/2000/3000) + PText offset

// Property access. get/set follow the typed table with the usual conversions (int<->float, Vector2 into a
// Vector3 property, components kept in step with POSITION/SIZE/SCALE), derived read-only values (WorldPosition,
// ScreenPosition...) and side effects (visibility signals, resource loading, text changed).
Value prop(Obj* o, int idx);              // the target value (none when unset)
Value current(Obj* o, int idx);           // the animated current value
void set_prop(Obj* o, int idx, const Value& v);
void set_current(Obj* o, int idx, const Value& v);  // used by animations
int prop_type(Obj* o, int idx);
int prop_index(Obj* o, const std::string& name);    // built-in camelCase names and registered ones; -1 if none
int register_prop(Obj* o, const std::string& name, const Value& v);
Value visual_prop(Obj* o, int visual, int key);     // key inside a visual map property (BACKGROUND, IMAGE...)
void set_visual_prop(Obj* o, int visual, int key, const Value& v);
// Geometry (current values, window coordinates)
Vec world_pos(Actor* a);     // top-left corner
Vec size_of(Actor* a);
float world_opacity(Actor* a);
bool shown(Actor* a);        // visible itself and all ancestors
Vec natural_size(Actor* a);  // text (from text and pixel size) or image (PNG header); 0 otherwise
bool png_size(const std::string& url, float& w, float& h);  // false when the file is missing or not a PNG
float height_for_width(Actor* a, float w);
// Text controls (exports_text.cpp): values derived when read (alignment names, text fit size), and the text as shown.
bool text_get(Actor* a, int idx, Value& out);
std::string shown_text(Actor* a);
std::string text_extras(Actor* a);  // for the dump: the placeholder shown, the decorations that are on
void relayout_all();         // resize policies, natural sizes, OnRelayout, ResourceReady
extern Actor* g_visibility_actor;  // actor of the visibility signal being emitted

struct Window : Obj {
  std::string name;
  int x = 0, y = 0, w = 1920, h = 1080;
  Vec bg{0, 0, 0, 1};
  bool visible = false, transparent = false, focused = true;
  int input[4] = {0, 0, 0, 0};
  bool hasInput = false;
  int orientation = 0;
  std::vector<int> orientations;
  bool maximized = false, minimized = false, modal = false, alwaysOnTop = false;
  std::vector<std::pair<std::string, std::string>> hints;  // auxiliary hints, id = position + 1
  Ptr<Actor> root;                    // root layer; other layers are its children
  std::string klass;
  explicit Window(const std::string& name);
};
Window* new_window(const std::string& name, bool translucent);
void window_resize(Window* w, int width, int height);  // fires resize signals
void window_move(Window* w, int x, int y);
void window_show(Window* w, bool show);
std::vector<Ptr<Window>> windows();

struct App : Obj {
  Ptr<Window> win;
  std::string language = "en_US", region = "en_US";
  bool widgets = false;  // a widget application: the host pauses and resumes its instances, not the app
  App() : Obj("Application") {}
};
extern App* g_app;
App* new_app(int w, int h, int x, int y);  // with its default window (1920x1080 when w/h <= 0)

// Focus (keyboard focus manager): fires FocusChanged and KeyInputFocusGained/Lost.
struct CustomAlgorithm : Head { void* cb = nullptr; };  // CustomAlgorithmInterface: nint (nint, nint, int, string)
struct FocusManager : Obj { Actor* indicator = nullptr; void* algorithm = nullptr; bool useDefault = true; FocusManager() : Obj("FocusManager") {} };
FocusManager* focus_manager();
Actor* focused();
bool set_focus(Actor* a);
Actor* next_focus(Actor* current, int direction);  // custom algorithm, explicit neighbours, then geometry
// Input method context of a TextField/TextEditor (exports_signals.cpp): what Text{Field,Editor}_GetInputMethodContext
// return. Its panel shows while the control has keyboard focus.
void* ime_handle(Actor* a);
Actor* nearest_focus(Actor* root, Actor* current, int direction);  // explicit neighbours, then geometry below root

// ---- Events ------------------------------------------------------------------------------------------------
struct TouchPt {
  int device = 0, state = 0, button = 1;
  Vec local, screen, ellipse;
  float radius = 0, pressure = 1;
  Ptr<Actor> hit;
  TouchPt() { local.sub = screen.sub = ellipse.sub = true; }
};
struct TouchEv : Head { uint32_t time = 0; std::vector<TouchPt> pts; };   // touch and hover
struct TouchPoint : Head {  // the struct the app builds for Window.FeedTouchPoint
  int device = 0, state = 0;
  Vec local, screen;
  Ptr<Actor> hit;
  TouchPoint() { local.sub = screen.sub = true; }
};
struct KeyEv : Head {
  std::string name, logical, text, device, compose;
  int code = 0, modifier = 0, state = 0;  // state: KEY_DOWN / KEY_UP
  uint32_t time = 0;
};
struct WheelEv : Head { int type = 0, direction = 0, delta = 0; uint32_t modifiers = 0, time = 0; Vec point; WheelEv() { point.sub = true; } };
struct Gesture : Head {  // every gesture kind; fields by kind
  int kind = 0, state = 0, source = 0, sourceData = 0;
  uint32_t time = 0, count = 1;  // taps or touches
  Vec screen, local, velocity, displacement, screenVelocity, screenDisplacement;
  float scale = 1, speed = 0, rotation = 0;
  Gesture() { screen.sub = local.sub = velocity.sub = displacement.sub = screenVelocity.sub = screenDisplacement.sub = true; }
};
enum { G_TAP, G_LONGPRESS, G_PAN, G_PINCH, G_ROTATION };
struct Detector : Obj {
  int kind;
  std::vector<Actor*> attached;   // weak; cleared when the actor dies
  uint32_t minTaps = 1, maxTaps = 1, minTouches = 1, maxTouches = 1;
  std::vector<float> angles;      // pan directions (radians); empty = any
  // recognizer state
  Ptr<Actor> actor;
  bool active = false, started = false;
  float sx = 0, sy = 0, lx = 0, ly = 0, d0 = 0, a0 = 0, lastScale = 1, lastRot = 0;
  double t0 = 0, tl = 0, lastTap = -1e9;
  uint32_t taps = 0;
  explicit Detector(int kind);
};
void feed_touch(Window* w, int device, int state, float x, float y, uint32_t time);  // hit test + delivery
void feed_hover(Window* w, int state, float x, float y);
void feed_wheel(Window* w, float x, float y, int delta, int direction);
void feed_key(Window* w, const KeyEv& k);
bool gesture_handle(Detector* d, Actor* a, TouchEv* t);  // GestureDetector.HandleEvent
void gestures_tick();                                    // long-press timing, once per iteration
extern TouchEv g_last_touch, g_last_hover;
extern KeyEv g_last_key;
extern uint32_t g_double_tap_ms, g_long_press_ms, g_tap_ms;
extern float g_pinch_distance;

// ---- Main loop and time ------------------------------------------------------------------------------------
double now_ms();                      // stand-in clock: real time plus the time skipped by wait()
void post(std::function<void()> f);   // thread-safe: run on the loop at its next iteration
void wake();                          // thread-safe
void run_loop(App* app);              // ApplicationMainLoop: init, resume, iterate until quit, pause, terminate
void quit_loop();
bool loop_running();
bool on_loop_thread();                // also true when no loop runs
void run_sync(std::function<void()> f);  // on the loop thread (blocks the caller until done)
void iterate();                       // one loop iteration at the current time
void wait_ms(double ms);              // advance the clock by ms in frames, running everything due

struct Timer : Obj { uint32_t interval; bool running = false; double next = 0; explicit Timer(uint32_t ms) : Obj("Timer"), interval(ms) {} };
void timer_start(Timer* t);

struct Processor : Obj { void (*cb)() = nullptr; volatile int awake = 0; Processor() : Obj("ProcessorController") {} };
void processor_awake(Processor* p);   // thread-safe

struct Alpha : Head {                 // AlphaFunction: builtin id, user function or cubic bezier
  int builtin = 0;
  float (*user)(float) = nullptr;
  bool bezier = false;
  float p[4] = {0, 0, 1, 1};
};
float alpha_apply(const Alpha& a, float t);

struct PropRef : Head {               // Property.NewProperty / View.GetVisualProperty
  Ptr<Obj> o;
  int idx = -1, visual = -1;          // visual >= 0: key idx inside visual property `visual`
  PropRef() {}
};

struct Animation : Obj {
  struct Track { Ptr<Obj> o; int idx, visual; bool by; Value to, from; Alpha alpha; float delay, dur; bool begun = false; };
  std::vector<Track> tracks;
  float duration;                    // seconds
  bool looping = false;
  int endAction = END_BAKE, state = ANIM_STOPPED;
  float progress = 0, notify = 0, playDelay = 0;
  bool notified = false;
  double last = 0;                   // clock at the last update
  Alpha alpha;                       // default alpha function
  explicit Animation(float sec) : Obj("Animation"), duration(sec) {}
};
void anim_add(Animation* a, PropRef* p, const Value& v, const Alpha* alpha, float delay, float dur, bool by);
void anim_play(Animation* a, float fromProgress, float delaySec);
void anim_pause(Animation* a);
void anim_stop(Animation* a);
void anim_clear(Animation* a);

struct FrameCallback : Obj { void (*cb)(void* proxy, float elapsed) = nullptr; Ptr<Actor> root; bool added = false; FrameCallback() : Obj("FrameCallback") {} };
// One-shot callbacks after the next frame (WindowInternal.AddFrameRenderedCallback and the like).
void after_frame(std::function<void()> f);
// Per-iteration work of export files (property notifications, visual playback...): register from a static
// initializer, e.g. `static int reg = (frame_hooks().push_back(&my_tick), 0);`
std::vector<void (*)()>& frame_hooks();
// Called after each fed touch (text anchors...): register like frame_hooks.
std::vector<void (*)(Window* w, TouchEv& ev)>& touch_hooks();

// ---- Driver ------------------------------------------------------------------------------------------------
std::string dump_scene();
// Extra dump lines under an actor's line (a canvas's drawables...), at the depth of its children: register like
// frame_hooks.
std::vector<void (*)(Actor* a, int depth, std::string& out)>& dump_hooks();
bool run_script_line(const std::string& line);  // one RENDERER_SCRIPT command
void script_start();                            // reads RENDERER_SCRIPT if set, played by the loop
void script_step();                             // called once per iteration
void app_pause();
void app_resume();
void app_locale(const std::string& lang, const std::string& region);
bool widget_command(const std::string& line);  // `widget ...` script commands (exports_widget.cpp)
bool accessibility_command(const std::string& line);  // `accessibility ...`, `screenreader ...` (exports_accessibility.cpp)

// ---- Helpers for export files ------------------------------------------------------------------------------
// Signal objects handed out by getters: a pointer into the owner's signal table.
inline void* sig_of(void* owner, const char* name, const char* fn) { Obj* o = get<Obj>(owner, fn); return o ? (void*)&o->sig(name) : nullptr; }
#define SIG(p, name) sig_of((void*)(p), name, __func__)
// Connect/Disconnect on a signal pointer, and on a named signal of an object.
#define EXPORT_SIGNAL_CONNECT(CONNECT, DISCONNECT) \
  EXPORT void CONNECT(void* s, void* f) { if (auto g = GET(Signal, s)) g->connect(f); } \
  EXPORT void DISCONNECT(void* s, void* f) { if (auto g = GET(Signal, s)) g->disconnect(f); }
#define EXPORT_OBJ_SIGNAL(CONNECT, DISCONNECT, NAME) \
  EXPORT void CONNECT(void* o, void* f) { if (auto x = GET(Obj, o)) x->sig(NAME).connect(f); } \
  EXPORT void DISCONNECT(void* o, void* f) { if (auto x = GET(Obj, o)) x->sig(NAME).disconnect(f); }
#define EXPORT_DELETE(NAME) EXPORT void NAME(void* p) { drop(p); }
// Component getters/setters of Vec-based values.
#define EXPORT_VEC_GET(NAME, I) EXPORT float NAME(void* v) { auto p = GET(Vec, v); return p ? p->v[I] : 0; }
#define EXPORT_VEC_SET(NAME, I) EXPORT void NAME(void* v, float x) { if (auto p = GET(Vec, v)) p->v[I] = x; }
