// Stand-in for the native renderer: object registry, handles, deletes, error reports, values, maps, signals.
#include "core.h"
#include <atomic>
#include <cmath>
#include <cstdarg>
#include <mutex>
#include <thread>

std::map<uint32_t, Obj*> g_objects;
static uint32_t g_next_id = 1;
static std::thread::id g_main;            // the loop thread, or the first thread that made an object
static bool g_main_set = false;
static std::mutex g_drop_mutex;
static std::vector<void*> g_drops;        // deletes from other threads (finalizer), done on the main thread
static std::atomic<bool> g_have_drops{false};
static void (*g_exception)(const char*) = nullptr;

void set_main_thread() { g_main = std::this_thread::get_id(); g_main_set = true; }
static bool is_main() {
  if (!g_main_set) set_main_thread();
  return std::this_thread::get_id() == g_main;
}

void drain_drops() {
  if (!g_have_drops || !is_main()) return;
  std::vector<void*> list;
  { std::lock_guard<std::mutex> l(g_drop_mutex); list.swap(g_drops); g_have_drops = false; }
  for (void* p : list) drop(p);
}

Obj::Obj(const std::string& t) : id(g_next_id++), type(t) {
  is_main();
  g_objects[id] = this;
}
Obj::~Obj() { g_objects.erase(id); }
Obj* find_obj(uint32_t id) {
  auto it = g_objects.find(id);
  return it != g_objects.end() && it->second->refs > 0 ? it->second : nullptr;
}

Ref::Ref(Obj* x) : o(x) { ref(o); }
Ref::~Ref() { unref(o); }
void ref(Obj* o) { o->refs++; }
void unref(Obj* o) {
  if (--o->refs == 0) delete o;
}

Head* head(void* p) {
  if (!p || (uintptr_t)p < 4096) return nullptr;
  Head* h = (Head*)p;
  return h->magic == MAGIC ? h : nullptr;
}
Obj* obj(void* p) { return cast<Obj>(p); }
void* handle(Obj* o) { return o ? (void*)new Ref(o) : nullptr; }

void drop(void* p) {
  Head* h = head(p);
  if (!h || h->sub || dynamic_cast<Obj*>(h) || dynamic_cast<Signal*>(h)) return;  // not owned by the caller
  if (!is_main()) {
    std::lock_guard<std::mutex> l(g_drop_mutex);
    g_drops.push_back(p);
    g_have_drops = true;
    return;
  }
  delete h;
}

void fail(const char* fmt, ...) {
  char buf[512];
  va_list ap;
  va_start(ap, fmt);
  vsnprintf(buf, sizeof buf, fmt, ap);
  va_end(ap);
  if (g_exception) g_exception(buf);
  else fprintf(stderr, "renderer: %s\n", buf);
}
EXPORT void CSharp_Dali_RegisterExceptionCallback(void (*cb)(const char*)) { g_exception = cb; }

char* dupstr(const std::string& s) { return strdup(s.c_str()); }
std::string str(const char* s) { return s ? s : ""; }

// ---- Values --------------------------------------------------------------------------------------------
Value::Value(const Value& o) : Head() { *this = o; }
Value& Value::operator=(const Value& o) {
  if (this == &o) return *this;
  t = o.t;
  memcpy(f, o.f, sizeof f);
  s = o.s;
  m.reset(o.m ? new Map(*o.m) : nullptr);
  a.reset(o.a ? new Array(*o.a) : nullptr);
  if (m) m->sub = true;
  if (a) a->sub = true;
  return *this;
}
Value Value::M(const Map& map) { Value v; v.t = T_MAP; v.m.reset(new Map(map)); v.m->sub = true; return v; }
Value Value::A(const Array& arr) { Value v; v.t = T_ARRAY; v.a.reset(new Array(arr)); v.a->sub = true; return v; }
float Value::num() const { return t == T_STRING ? (float)atof(s.c_str()) : f[0]; }
std::string Value::text() const {
  char b[128];
  switch (t) {
    case T_NONE: return "";
    case T_BOOL: return f[0] ? "true" : "false";
    case T_INT: snprintf(b, sizeof b, "%d", (int)f[0]); return b;
    case T_FLOAT: snprintf(b, sizeof b, "%g", f[0]); return b;
    case T_VEC2: snprintf(b, sizeof b, "(%g,%g)", f[0], f[1]); return b;
    case T_VEC3: snprintf(b, sizeof b, "(%g,%g,%g)", f[0], f[1], f[2]); return b;
    case T_STRING: return s;
    case T_MAP: return "{map}";
    case T_ARRAY: return "[array]";
    default: snprintf(b, sizeof b, "(%g,%g,%g,%g)", f[0], f[1], f[2], f[3]); return b;
  }
}

Value* Map::find(int k) {
  for (auto& kv : items) if (!kv.first.isStr && kv.first.i == k) return &kv.second;
  return nullptr;
}
Value* Map::find(const std::string& k) {
  for (auto& kv : items) if (kv.first.isStr && kv.first.s == k) return &kv.second;
  return nullptr;
}
Value& Map::set(int k, const Value& v) {
  Value* e = find(k);
  if (!e) { Key key; key.i = k; items.emplace_back(key, v); e = &items.back().second; }
  else *e = v;
  e->sub = true;
  return *e;
}
Value& Map::set(const std::string& k, const Value& v) {
  Value* e = find(k);
  if (!e) { Key key; key.isStr = true; key.s = k; items.emplace_back(key, v); e = &items.back().second; }
  else *e = v;
  e->sub = true;
  return *e;
}
void Map::remove(int k) { items.remove_if([&](auto& kv) { return !kv.first.isStr && kv.first.i == k; }); }
void Map::remove(const std::string& k) { items.remove_if([&](auto& kv) { return kv.first.isStr && kv.first.s == k; }); }

void quat_from_axis(float angle, float ax, float ay, float az, float out[4]) {
  float n = std::sqrt(ax * ax + ay * ay + az * az);
  if (n == 0) n = 1;
  float s = std::sin(angle / 2) / n;
  out[0] = ax * s; out[1] = ay * s; out[2] = az * s; out[3] = std::cos(angle / 2);
}
void quat_mul(const float a[4], const float b[4], float o[4]) {
  float x = a[3] * b[0] + a[0] * b[3] + a[1] * b[2] - a[2] * b[1];
  float y = a[3] * b[1] - a[0] * b[2] + a[1] * b[3] + a[2] * b[0];
  float z = a[3] * b[2] + a[0] * b[1] - a[1] * b[0] + a[2] * b[3];
  float w = a[3] * b[3] - a[0] * b[0] - a[1] * b[1] - a[2] * b[2];
  o[0] = x; o[1] = y; o[2] = z; o[3] = w;
}

// ---- Signals -------------------------------------------------------------------------------------------
void Signal::disconnect(void* f) {
  for (auto it = fns.begin(); it != fns.end(); ++it)
    if (*it == f) { fns.erase(it); return; }
}
bool Signal::has(void* f) const {
  for (void* x : fns) if (x == f) return true;
  return false;
}
