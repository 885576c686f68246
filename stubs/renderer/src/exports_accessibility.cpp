// Stand-in for the native renderer: exports of accessibility (Accessibility, ControlDevel, AccessibilityActionSignal,
// StringToVoidSignal). The stand-in plays the accessibility bus and a screen reader: one highlighted actor, whose
// Highlighted callbacks fire on grab and clear; a reading queue for Say (about 50 ms a character, then "ReadingStopped";
// "ReadingCancelled" when stopped or overtaken, "ReadingSkipped" for a discardable sentence while another is read).
// With the screen reader on, a highlighted actor is asked for its name and description, which are then read.
// Script: `accessibility on|off|activate|clear` (the last two send that action to the highlighted actor),
// `screenreader on|off`.
#include "core.h"
#include <sstream>

#define P(name) CSharp_Dali_##name

typedef void (*VoidFn)();
typedef void (*SayFn)(const char* state);
static bool g_enabled = false, g_reader = false;
static VoidFn g_onEnabled = nullptr, g_onDisabled = nullptr, g_onReader = nullptr, g_offReader = nullptr;
static Ptr<Actor>& g_highlight = *new Ptr<Actor>(), &g_indicator = *new Ptr<Actor>();  // never destroyed: no unref at exit

// ---- Reading queue -------------------------------------------------------------------------------------
struct Reading { std::string text; SayFn done = nullptr; bool discardable = false; double end = 0; };
static std::vector<Reading> g_reading;  // the one being read, if any

static void finish(SayFn done, const char* state) { if (done) post([=] { done(state); }); }
static void say(const std::string& text, bool discardable, SayFn done) {
  if (!g_reading.empty() && discardable) { finish(done, "ReadingSkipped"); return; }
  for (auto& r : g_reading) finish(r.done, "ReadingCancelled");
  g_reading.clear();
  g_reading.push_back({text, done, discardable, now_ms() + 50.0 * text.size()});
}
static bool clear(Actor* a);
static void a11y_tick() {
  if (g_highlight && !g_highlight->onScene) clear(g_highlight.get());  // a highlight leaves with its actor
  if (!g_reading.empty() && now_ms() >= g_reading[0].end) {
    SayFn done = g_reading[0].done;
    g_reading.clear();
    finish(done, "ReadingStopped");
  }
}
static int reg_a11y = (frame_hooks().push_back(&a11y_tick), 0);

EXPORT int P(Accessibility_IsEnabled)() { return g_enabled; }
EXPORT int P(Accessibility_IsScreenReaderEnabled)() { return g_reader; }
EXPORT void P(Accessibility_RegisterEnabledDisabledSignalHandler)(VoidFn on, VoidFn off) { g_onEnabled = on; g_onDisabled = off; }
EXPORT void P(Accessibility_RegisterScreenReaderEnabledDisabledSignalHandler)(VoidFn on, VoidFn off) { g_onReader = on; g_offReader = off; }
EXPORT void P(Accessibility_Say)(const char* text, int discardable, SayFn done) { say(str(text), discardable, done); }
EXPORT void P(Accessibility_StopReading)(int alsoNonDiscardable) {
  if (g_reading.empty() || (!alsoNonDiscardable && !g_reading[0].discardable)) return;
  finish(g_reading[0].done, "ReadingCancelled");
  g_reading.clear();
}

// ---- Per-view callbacks (ControlDevel) -----------------------------------------------------------------
EXPORT_OBJ_SIGNAL(P(ControlDevel_AccessibilityActionConnect), P(ControlDevel_AccessibilityActionDisconnect), "a11yAction")
EXPORT_OBJ_SIGNAL(P(ControlDevel_AccessibilityHighlightedConnect), P(ControlDevel_AccessibilityHighlightedDisconnect), "a11yHighlighted")
EXPORT_OBJ_SIGNAL(P(ControlDevel_AccessibilityGetNameConnect), P(ControlDevel_AccessibilityGetNameDisconnect), "a11yGetName")
EXPORT_OBJ_SIGNAL(P(ControlDevel_AccessibilityGetDescriptionConnect), P(ControlDevel_AccessibilityGetDescriptionDisconnect), "a11yGetDescription")
EXPORT void* P(ControlDevel_DaliToolkitDevelControlAccessibilityActionSignal)(void* h) { return SIG(h, "a11yAction"); }
EXPORT_SIGNAL_CONNECT(P(AccessibilityActionSignal_Connect), P(AccessibilityActionSignal_Disconnect))

// Name/description requests hand the callback a result object, written by StringToVoidSignal.SetResult.
EXPORT_SIGNAL_CONNECT(P(StringToVoidSignal_Connect), P(StringToVoidSignal_Disconnect))
EXPORT void P(StringToVoidSignal_Delete)(void*) {}
EXPORT char* P(StringToVoidSignal_GetResult)(void* data) { auto v = GET(Value, data); return dupstr(v ? v->s : ""); }
EXPORT void P(StringToVoidSignal_SetResult)(void* data, const char* s) { if (auto v = GET(Value, data)) *v = Value::S(str(s)); }
static std::string ask(Actor* a, const char* signal, const std::string& fallback) {
  Value result = Value::S(fallback);
  if (Signal* s = a->findsig(signal)) s->emit((void*)&result);
  return result.s;
}

static void highlighted(Actor* a, bool on) {
  Ptr<Actor> keep(a);
  if (Signal* s = a->findsig("a11yHighlighted")) s->emit((int)on);
  if (!on || !g_reader) return;
  std::string name = ask(a, "a11yGetName", prop(a, PV::AccessibilityName).s);
  std::string description = ask(a, "a11yGetDescription", prop(a, PV::AccessibilityDescription).s);
  say(description.empty() ? name : name + ", " + description, false, nullptr);
}
static bool grab(Actor* a) {
  if (!a->onScene || !shown(a)) return false;
  if (g_highlight.get() == a) return true;
  Ptr<Actor> old = g_highlight;
  g_highlight = a;
  if (old) highlighted(old, false);
  highlighted(a, true);
  return true;
}
static bool clear(Actor* a) {
  if (g_highlight.get() != a) return false;
  g_highlight = Ptr<Actor>();
  highlighted(a, false);
  return true;
}
EXPORT int P(ControlDevel_DaliToolkitDevelControlGrabAccessibilityHighlight)(void* h) { auto a = GET(Actor, h); return a && grab(a); }
EXPORT int P(ControlDevel_DaliToolkitDevelControlClearAccessibilityHighlight)(void* h) { auto a = GET(Actor, h); return a && clear(a); }
EXPORT void* P(ControlDevel_DaliAccessibilityAccessibleGetCurrentlyHighlightedActor)() { return handle(g_highlight.get()); }
EXPORT void P(ControlDevel_DaliAccessibilityAccessibleSetHighlightActor)(void* h) { g_indicator = h ? GET(Actor, h) : nullptr; }
EXPORT void P(ControlDevel_DaliAccessibilityEmitAccessibilityEvent)(void* h, int event) { GET(Actor, h); }
EXPORT void P(ControlDevel_DaliAccessibilityEmitAccessibilityStateChangedEvent)(void* h, int state, int value) { GET(Actor, h); }
EXPORT void P(ControlDevel_DaliToolkitDevelControlAppendAccessibilityRelation)(void* h, void* t, int relation) { GET(Actor, h); GET(Actor, t); }
EXPORT void P(ControlDevel_DaliToolkitDevelControlRemoveAccessibilityRelation)(void* h, void* t, int relation) { GET(Actor, h); GET(Actor, t); }
EXPORT void P(ControlDevel_DaliToolkitDevelControlSetAccessibilityReadingInfoTypes)(void* h, int types) { GET(Actor, h); }

// ---- Script --------------------------------------------------------------------------------------------
struct ActionInfo { int type; void* target; };  // AccessibilityActionInfo
enum { A11Y_ACTIVATE, A11Y_CLEAR };
bool accessibility_command(const std::string& line) {
  std::istringstream in(line);
  std::string cmd, a;
  in >> cmd >> a;
  if (a == "on" || a == "off") {
    bool on = a == "on", &flag = cmd == "accessibility" ? g_enabled : g_reader;
    if (flag == on) return true;
    flag = on;
    VoidFn f = cmd == "accessibility" ? (on ? g_onEnabled : g_onDisabled) : (on ? g_onReader : g_offReader);
    if (f) f();
    return true;
  }
  if (cmd != "accessibility" || (a != "activate" && a != "clear")) return false;
  if (Actor* h = g_highlight.get()) {  // callbacks return a one-byte bool
    ActionInfo info{a == "activate" ? A11Y_ACTIVATE : A11Y_CLEAR, h};
    Ptr<Actor> keep(h);
    if (Signal* s = h->findsig("a11yAction"))
      for (void* f : std::vector<void*>(s->fns)) if (s->has(f) && ((uint8_t (*)(void*))f)(&info)) break;
  }
  return true;
}
