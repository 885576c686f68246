// Stand-in for the native renderer: property indices and enum numbers shared with the managed side.
// The indices mirror Tizen.UI/src/Internal/DaliPropertyKey.cs; the enum numbers mirror Tizen.UI's enums
// (TouchState, KeyState, GestureState, AnimationState, AnimationEndAction, BuiltinAlphaFunctions, ResizePolicy,
// FocusDirection, VisualType, WindowMode).
#pragma once

// Property value type codes (PropertyValue.PropertyValueGetType, Handle.GetPropertyType).
enum { T_NONE, T_BOOL, T_FLOAT, T_INT, T_VEC2, T_VEC3, T_VEC4, T_MAT3, T_MAT, T_RECT, T_ROT, T_STRING, T_ARRAY, T_MAP, T_EXTENTS };

enum { TOUCH_DOWN, TOUCH_UP, TOUCH_MOTION, TOUCH_LEAVE, TOUCH_INTERRUPTED, TOUCH_CANCEL };
enum { KEY_DOWN, KEY_UP };
enum { GS_STARTED, GS_CONTINUING, GS_FINISHED, GS_CANCELLED };
enum { ANIM_STOPPED, ANIM_PLAYING, ANIM_PAUSED };
enum { END_BAKE, END_DISCARD, END_BAKE_FINAL };  // Stop, StopAndClear, StopFinal (= BakeFinal)
enum { ALPHA_LINEAR, ALPHA_EASE_IN, ALPHA_EASE_OUT, ALPHA_EASE_IN_OUT, ALPHA_EASE_IN_OUT_SINE, ALPHA_CURVE_OUT,
       ALPHA_CUBIC_BEZIER_0250, ALPHA_STANDARD_DECELERATE };
// Resize policies; read back as their names.
enum { RP_FIXED, RP_USE_NATURAL_SIZE, RP_FILL_TO_PARENT, RP_SIZE_RELATIVE_TO_PARENT, RP_SIZE_FIXED_OFFSET_FROM_PARENT,
       RP_FIT_TO_CHILDREN };
enum { FOCUS_LEFT, FOCUS_RIGHT, FOCUS_UP, FOCUS_DOWN, FOCUS_FORWARD, FOCUS_BACKWARD };
enum { VISUAL_COLOR = 1, VISUAL_GRADIENT = 2, VISUAL_IMAGE = 3, VISUAL_N_PATCH = 4, VISUAL_TEXT = 5, VISUAL_ANIMATED_VECTOR = 12 };
enum { WINDOW_OPAQUE, WINDOW_TRANSPARENT };

namespace PV {  // DaliPropertyKey.View
constexpr int NAME = 0, POSITION = 1, PositionX = 2, PositionY = 3, SIZE = 4, SizeWidth = 5, SizeHeight = 6,
  SCALE = 7, ScaleX = 8, ScaleY = 9, ParentOriginX = 10, ParentOriginY = 11, AnchorPointX = 12, AnchorPointY = 13,
  PositionUsesAnchorPoint = 14, WorldPosition = 15, WorldScale = 16, ScreenPosition = 17, COLOR = 18, OPACITY = 19,
  VISIBLE = 20, SENSITIVE = 21, UserInteractionEnabled = 22, LeaveRequired = 23, AllowOnlyOwnTouch = 24,
  CaptureAllTouchAfterStart = 25, WidthResizePolicy = 26, HeightResizePolicy = 27, SizeModeFactor = 28,
  WidthForHeight = 29, PADDING = 30, ClippingMode = 31, LayoutDirection = 32, InheritLayoutDirection = 33,
  BACKGROUND = 34, SHADOW = 35, InnerShadow = 36, CornerRadius = 37, CornerRadiusPolicy = 38, BorderlineColor = 39,
  BorderlineWidth = 40, BorderlineOffset = 41, OffscreenRendering = 42, UpFocusableViewId = 43,
  DownFocusableViewId = 44, LeftFocusableViewId = 45, RightFocusableViewId = 46, AutomationId = 47,
  AccessibilityName = 48, AccessibilityDescription = 49;
constexpr int ORIENTATION = 90;  // not in DaliPropertyKey: reached by name ("orientation") only
constexpr int CornerSquareness = 91;  // likewise, by name ("viewCornerSquareness") only
constexpr int RenderEffect = -100;  // stand-in only: the effect View.SetRenderEffect set, as text for the dump
}
namespace PVisual {  // DaliPropertyKey.Visual (keys inside visual maps)
constexpr int Type = 10000, MixColor = 10001, Opacity = 10002, Transform = 10003, CornerRadius = 10004,
  CornerRadiusPolicy = 10005, CornerSquareness = 10006, BorderlineColor = 10007, BorderlineWidth = 10008,
  BorderlineOffset = 10009, VisualFittingMode = 10010;
constexpr int BlurRadius = 11001;          // DaliPropertyKey.ColorVisual
constexpr int TransformOffset = 10100;     // stand-in only: the offset (key 0) inside the Transform map
}
namespace PImage {  // DaliPropertyKey.ImageView / ImageVisualProperty
constexpr int IMAGE = 4000, URL = 12000, LoopCount = 12019, PlayRange = 12021, PlayState = 12022, CurrentFrameNumber = 12023,
  TotalFrameNumber = 12024, StopBehavior = 12025;
}
// Text keys: TextLabel at 1000, TextField at 2000, TextEditor at 3000, plus one offset per key (text_key()).
namespace PText {
constexpr int TEXT = 0, TextColor = 1, FontFamily = 2, FontStyle = 3, PixelSize = 4, HorizontalAlignment = 5,
  VerticalAlignment = 6, EnableMarkup = 7, FontSizeScale = 14, LineCount = 17, MultiLine = 20, MaxLength = 43,
  ELLIPSIS = 8, EllipsisPosition = 9, TextFit = 23, EllipsisMode = 30, EnableEditing = 58, SelectedText = 62,
  SelectedTextStart = 63, SelectedTextEnd = 64, UNDERLINE = 10, SHADOW = 11, OUTLINE = 12, Strikethrough = 13,
  PlaceholderText = 40, PlaceholderTextFocused = 42, InputFilter = 44, PrimaryCursorPosition = 53;
}
namespace PTextVisual {  // DaliPropertyKey.TextVisual
constexpr int Text = 14000, PointSize = 14002;
}
namespace PRenderer {  // DaliPropertyKey.Renderer
constexpr int BlendMode = 2;
}

// Visual actions (View.DoAction; LottieAnimationView / AnimatedImageView action ids) and play states.
enum { ACTION_PLAY = 1, ACTION_PAUSE, ACTION_STOP, ACTION_JUMP_TO, ACTION_UPDATE_PROPERTY, ACTION_SET_DYNAMIC_PROPERTY };
enum { PLAY_STOPPED, PLAY_PLAYING, PLAY_PAUSED };
