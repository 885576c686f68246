// Stand-in for the native renderer: the widget application (WidgetApplication, Widget, WidgetImpl) and the widget
// host that asks it for instances by name and drives each instance's lifecycle (script `widget ...` commands).
#include "core.h"
#include <sstream>

#define P(name) CSharp_Dali_##name

// A widget application: an application with a default window and the creating functions registered by name.
// The host pauses and resumes its instances, not the application (App::widgets).
struct WidgetApp : App {
  std::map<std::string, void*> creators;  // name -> IntPtr (ref IntPtr namePtr)
  WidgetApp() { widgets = true; win = new_window("OneUIWindow", false); }
};
// One widget instance: the eight director slots of the managed Widget, and what it stores.
struct WidgetImpl : Obj {
  void* slot[8] = {};  // created, terminate, pause, resume, resize, update, signal connected, signal disconnected
  std::string content;
  bool usingKeyEvent = false;
  void* impl = nullptr;
  WidgetImpl() : Obj("Widget") {}
};
// The host's instances: each with its own window, kept alive while the host holds it.
struct Instance { std::string name; Ptr<WidgetImpl> w; Ptr<Window> win; };
static std::vector<Instance> g_instances;

static void* assign(void* to, void* from) {
  auto r = dynamic_cast<Ref*>(head(to));
  Obj* o = obj(from);
  if (r && o) { ref(o); unref(r->o); r->o = o; }
  return to;
}

// ---- WidgetApplication ---------------------------------------------------------------------------------
EXPORT void* P(WidgetApplication_New)(int argc, const char* argv, const char* style) {
  auto a = new WidgetApp();
  g_app = a;
  return handle(a);
}
EXPORT void* P(new_WidgetApplication__SWIG_1)(void* h) { return handle(GET(WidgetApp, h)); }
EXPORT void* P(WidgetApplication_Assign)(void* to, void* from) { return assign(to, from); }
EXPORT_DELETE(P(delete_WidgetApplication))
EXPORT void P(WidgetApplication_RegisterWidgetCreatingFunction)(void* h, const char** name, void* fn) {
  auto a = GET(WidgetApp, h);
  if (a && name) a->creators[str(*name)] = fn;
}

// ---- Widget and WidgetImpl -----------------------------------------------------------------------------
// WidgetImpl_New hands out the body itself; Widget_New makes the handle that owns it.
EXPORT void* P(WidgetImpl_New)() { return new WidgetImpl(); }
EXPORT void* P(Widget_New__SWIG_1)(void* impl) { return handle(GET(WidgetImpl, impl)); }
EXPORT void* P(Widget_Assign)(void* to, void* from) { return assign(to, from); }
EXPORT_DELETE(P(delete_Widget))
EXPORT void P(WidgetImpl_SetContentInfo)(void* h, const char* info) { if (auto w = GET(WidgetImpl, h)) w->content = str(info); }
EXPORT void P(WidgetImpl_SetUsingKeyEvent)(void* h, int on) { if (auto w = GET(WidgetImpl, h)) w->usingKeyEvent = on; }
EXPORT void P(WidgetImpl_SetImpl)(void* h, void* impl) { if (auto w = GET(WidgetImpl, h)) w->impl = impl; }
EXPORT void P(WidgetImpl_director_connect)(void* h, void* s0, void* s1, void* s2, void* s3, void* s4, void* s5, void* s6, void* s7) {
  auto w = GET(WidgetImpl, h);
  if (!w) return;
  void* s[8] = {s0, s1, s2, s3, s4, s5, s6, s7};
  memcpy(w->slot, s, sizeof s);
}

// ---- The host ------------------------------------------------------------------------------------------
// widget create NAME [W H [CONTENT]] | resize NAME W H | update NAME [CONTENT] [force] | pause NAME | resume NAME
// | destroy NAME [suspend]. NAME addresses the newest live instance of that name. A window handle passed to a
// slot is a new handle that the managed side owns.
static Instance* find_instance(const std::string& name) {
  for (auto it = g_instances.rbegin(); it != g_instances.rend(); ++it) if (it->name == name) return &*it;
  return nullptr;
}
static bool create(const std::string& name, int width, int height, const std::string& content) {
  auto a = dynamic_cast<WidgetApp*>(g_app);
  void* fn = a && a->creators.count(name) ? a->creators[name] : nullptr;
  if (!fn) { fprintf(stderr, "renderer: no widget named %s\n", name.c_str()); return false; }
  const char* n = name.c_str();
  auto w = cast<WidgetImpl>(((void* (*)(const char**))fn)(&n));
  if (!w) { fprintf(stderr, "renderer: widget %s: no instance created\n", name.c_str()); return false; }
  Instance i{name, w, new_window(name, true)};
  w->content = content;
  window_resize(i.win, width, height);
  window_show(i.win, true);
  g_instances.push_back(i);
  if (w->slot[0]) ((void (*)(const char*, void*))w->slot[0])(w->content.c_str(), handle(i.win));
  return true;
}
bool widget_command(const std::string& line) {
  std::istringstream in(line);
  std::string cmd, name, a;
  in >> cmd >> cmd >> name;
  if (cmd == "create") {
    int width = 0, height = 0;
    std::string content;
    if (!(in >> width >> height >> content) && width <= 0) width = height = 360;
    return create(name, width, height, content);
  }
  Instance* i = find_instance(name);
  if (!i) { fprintf(stderr, "renderer: no widget instance named %s\n", name.c_str()); return false; }
  Ptr<WidgetImpl> w = i->w;
  void** s = w->slot;
  if (cmd == "resize") {
    int width = 0, height = 0;
    in >> width >> height;
    window_resize(i->win, width, height);
    if (s[4]) ((void (*)(void*))s[4])(handle(i->win));
  } else if (cmd == "update") {
    bool force = false;
    while (in >> a) { if (a == "force") force = true; else w->content = a; }
    if (s[5]) ((void (*)(const char*, int))s[5])(w->content.c_str(), force);
  } else if (cmd == "pause") {
    if (s[2]) ((void (*)())s[2])();
  } else if (cmd == "resume") {
    if (s[3]) ((void (*)())s[3])();
  } else if (cmd == "destroy") {
    bool suspend = (in >> a) && a == "suspend";
    Ptr<Window> win = i->win;
    g_instances.erase(g_instances.begin() + (i - g_instances.data()));
    if (s[1]) ((void (*)(const char*, int))s[1])(w->content.c_str(), suspend);
    window_show(win, false);
  } else {
    fprintf(stderr, "renderer: unknown widget command: %s\n", cmd.c_str());
    return false;
  }
  return true;
}
