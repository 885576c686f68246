// Stand-in for the native renderer: exports of the input method context and its signals (InputMethodContext,
// StatusSignalType, KeyboardResizedSignalType, KeyboardEventSignalType) and VoidSignal.
// The input panel of a TextField/TextEditor shows while the control has keyboard focus, over the lower 2/5 of its
// window; showing and hiding fire StatusChanged (shown) and Resized (panel height).
#include "core.h"

#define P(name) CSharp_Dali_##name

// ---- Input method context ------------------------------------------------------------------------------
enum { PANEL_HIDDEN, PANEL_SHOW };
struct Ime : Obj { uint32_t actor = 0; Ime() : Obj("InputMethodContext") {} };
static uint32_t g_panel = 0;   // id of the control whose panel is shown
static uint32_t g_hidden = 0;  // focused control whose panel was hidden by HideInputPanel

static Ime* ime_find(uint32_t actor) {
  for (Ime* m : all<Ime>()) if (m->actor == actor) return m;
  return nullptr;
}
void* ime_handle(Actor* a) {
  if (!a) return nullptr;
  Ime* m = ime_find(a->id);
  if (!m) { m = new Ime(); m->actor = a->id; }
  return handle(m);
}
static int panel_height(uint32_t actor) {
  Actor* a = dynamic_cast<Actor*>(find_obj(actor));
  Window* w = a ? window_of(a) : nullptr;
  return w ? w->h * 2 / 5 : 0;
}
static void panel_changed(uint32_t actor, bool shown) {
  Ime* m = actor ? ime_find(actor) : nullptr;
  if (!m) return;
  Ptr<Ime> keep(m);
  if (Signal* s = m->findsig("status")) s->emit((int)shown);
}
static void panel_tick() {
  Actor* f = focused();
  uint32_t want = f && (f->type == "TextField" || f->type == "TextEditor") ? f->id : 0;
  if (want != g_hidden) g_hidden = 0;
  if (want == g_hidden) want = 0;
  if (want == g_panel) return;
  uint32_t old = g_panel;
  g_panel = want;
  panel_changed(old, false);
  panel_changed(want, true);
}
static int reg_panel = (frame_hooks().push_back(&panel_tick), 0);

EXPORT void P(InputMethodContext_HideInputPanel)(void* h) {
  auto m = GET(Ime, h);
  if (!m || m->actor != g_panel) return;
  g_hidden = g_panel;
  g_panel = 0;
  panel_changed(g_hidden, false);
}
EXPORT int P(InputMethodContext_GetInputPanelState)(void* h) { auto m = GET(Ime, h); return m && g_panel && m->actor == g_panel ? PANEL_SHOW : PANEL_HIDDEN; }
EXPORT void P(InputMethodContext_GetInputMethodArea)(void* h, int* x, int* y, int* w, int* hh) {
  auto m = GET(Ime, h);
  Actor* a = m && g_panel && m->actor == g_panel ? dynamic_cast<Actor*>(find_obj(g_panel)) : nullptr;
  Window* win = a ? window_of(a) : nullptr;
  *x = 0; *y = win ? win->h - panel_height(g_panel) : 0; *w = win ? win->w : 0; *hh = win ? panel_height(g_panel) : 0;
}
EXPORT void* P(InputMethodContext_StatusChangedSignal)(void* h) { return SIG(h, "status"); }
EXPORT_SIGNAL_CONNECT(P(StatusSignalType_Connect), P(StatusSignalType_Disconnect))
EXPORT_SIGNAL_CONNECT(P(KeyboardResizedSignalType_Connect), P(KeyboardResizedSignalType_Disconnect))
EXPORT_SIGNAL_CONNECT(P(KeyboardEventSignalType_Connect), P(KeyboardEventSignalType_Disconnect))
EXPORT void P(StatusSignalType_DeleteStatusSignalType)(void*) {}
EXPORT void P(KeyboardResizedSignalType_DeleteKeyboardResizedSignalType)(void*) {}
EXPORT void P(KeyboardEventSignalType_DeleteKeyboardEventSignalType)(void*) {}

// ---- VoidSignal ----------------------------------------------------------------------------------------
EXPORT_SIGNAL_CONNECT(P(VoidSignal_Connect), P(VoidSignal_Disconnect))
EXPORT void P(VoidSignal_Delete)(void*) {}

