/*
 * Exposes icon file paths as lazily resolved static properties. Each property reads its backing
 * field; on the first read, while the field is null, it asks MaterialResourceManager.GetCommonPath
 * to resolve a name under icons/ and stores the result for later reads. The stored value is either
 * the full path or, when the file was missing, the bare relative name, and it is never re-checked.
 * A file added later or a changed resource directory is therefore not picked up. The first read of
 * any icon needs UIApplication.Current, which GetCommonPath dereferences.
 */
namespace Tizen.UI.Components.Material;

public static class MaterialIcon
{
    /// <summary>
    /// Null means the Add path has not been resolved yet. Every field below pairs with the property
    /// of the matching name and follows the same rule.
    /// </summary>
    private static string _add;
    private static string _arrowDown;
    private static string _arrowLeft;
    private static string _arrowRight;
    private static string _arrowUp;
    private static string _camera;
    private static string _close;
    private static string _check;
    private static string _checkbox;
    private static string _checkboxBlank;
    private static string _copy;
    private static string _remove;
    private static string _deleteTrash;
    private static string _photo;
    private static string _photoFilled;
    private static string _edit;
    private static string _error;
    private static string _verticalAlignTop;
    private static string _home;
    private static string _info;
    private static string _infoFilled;
    private static string _visibilityOff;
    private static string _lock;
    private static string _volumeUp;
    private static string _volumeMute;
    private static string _mic;
    private static string _moreVertical;
    private static string _moreHorizontal;
    private static string _driveFileMove;
    private static string _accessibility;
    private static string _arrowBack;
    private static string _menu;
    private static string _refresh;
    private static string _swapVertical;
    private static string _search;
    private static string _checkCircle;
    private static string _settings;
    private static string _wifiOff;
    private static string _wifiOneBar;
    private static string _wifiTwoBar;
    private static string _wifi;
    private static string _slideShow;
    private static string _arrowDropDown;
    private static string _arrowDropUp;
    private static string _tag;
    private static string _timer;
    private static string _playCircle;
    private static string _squareDot;
    private static string _indicatorHome;
    /// <summary>
    /// These fields are static and shared by the whole process, and nothing here clears them once
    /// they are set.
    /// </summary>
    private static string _indicatorPlus;

    /// <summary>
    /// The ?? returns the cached value when there is one. Otherwise the assignment both stores and
    /// yields the result, so icons/add.svg becomes the resource directory plus
    /// /Tizen.UI.Components.Material/icons/add.svg when that file exists.
    /// </summary>
    public static string Add => _add ?? (_add = MaterialResourceManager.GetCommonPath("icons/add.svg"));
    public static string ArrowDown => _arrowDown ?? (_arrowDown = MaterialResourceManager.GetCommonPath("icons/arrow_down.svg"));
    public static string ArrowLeft => _arrowLeft ?? (_arrowLeft = MaterialResourceManager.GetCommonPath("icons/arrow_left.svg"));
    public static string ArrowRight => _arrowRight ?? (_arrowRight = MaterialResourceManager.GetCommonPath("icons/arrow_right.svg"));
    public static string ArrowUp => _arrowUp ?? (_arrowUp = MaterialResourceManager.GetCommonPath("icons/arrow_up.svg"));
    public static string Camera => _camera ?? (_camera = MaterialResourceManager.GetCommonPath("icons/camera.svg"));
    public static string Close => _close ?? (_close = MaterialResourceManager.GetCommonPath("icons/close.svg"));
    public static string Check => _check ?? (_check = MaterialResourceManager.GetCommonPath("icons/check.svg"));
    /// <summary>
    /// Here the property and file names differ: Checkbox reads check_box.svg and CheckboxBlank
    /// reads check_box_blank.svg, so searching by property name will not find the files.
    /// </summary>
    public static string Checkbox => _checkbox ?? (_checkbox = MaterialResourceManager.GetCommonPath("icons/check_box.svg"));
    public static string CheckboxBlank => _checkboxBlank ?? (_checkboxBlank = MaterialResourceManager.GetCommonPath("icons/check_box_blank.svg"));
    public static string Copy => _copy ?? (_copy = MaterialResourceManager.GetCommonPath("icons/copy.svg"));
    public static string Remove => _remove ?? (_remove = MaterialResourceManager.GetCommonPath("icons/remove.svg"));
    /// <summary>
    /// DeleteTrash reads delete_trash.svg; from here on the file names follow the property names in
    /// lower case with underscores.
    /// </summary>
    public static string DeleteTrash => _deleteTrash ?? (_deleteTrash = MaterialResourceManager.GetCommonPath("icons/delete_trash.svg"));
    public static string Photo => _photo ?? (_photo = MaterialResourceManager.GetCommonPath("icons/photo.svg"));
    public static string PhotoFilled => _photoFilled ?? (_photoFilled = MaterialResourceManager.GetCommonPath("icons/photo_filled.svg"));
    public static string Edit => _edit ?? (_edit = MaterialResourceManager.GetCommonPath("icons/edit.svg"));
    public static string Error => _error ?? (_error = MaterialResourceManager.GetCommonPath("icons/error.svg"));
    public static string VerticalAlignTop => _verticalAlignTop ?? (_verticalAlignTop = MaterialResourceManager.GetCommonPath("icons/vertical_align_top.svg"));
    public static string Home => _home ?? (_home = MaterialResourceManager.GetCommonPath("icons/home.svg"));
    public static string Info => _info ?? (_info = MaterialResourceManager.GetCommonPath("icons/info.svg"));
    public static string InfoFilled => _infoFilled ?? (_infoFilled = MaterialResourceManager.GetCommonPath("icons/info_filled.svg"));
    public static string VisibilityOff => _visibilityOff ?? (_visibilityOff = MaterialResourceManager.GetCommonPath("icons/visibility_off.svg"));
    public static string Lock => _lock ?? (_lock = MaterialResourceManager.GetCommonPath("icons/lock.svg"));
    public static string VolumeUp => _volumeUp ?? (_volumeUp = MaterialResourceManager.GetCommonPath("icons/volume_up.svg"));
    public static string VolumeMute => _volumeMute ?? (_volumeMute = MaterialResourceManager.GetCommonPath("icons/volume_mute.svg"));
    public static string Mic => _mic ?? (_mic = MaterialResourceManager.GetCommonPath("icons/mic.svg"));
    public static string MoreVertical => _moreVertical ?? (_moreVertical = MaterialResourceManager.GetCommonPath("icons/more_vertical.svg"));
    public static string MoreHorizontal => _moreHorizontal ?? (_moreHorizontal = MaterialResourceManager.GetCommonPath("icons/more_horizontal.svg"));
    public static string DriveFileMove => _driveFileMove ?? (_driveFileMove = MaterialResourceManager.GetCommonPath("icons/drive_file_move.svg"));
    public static string Accessibility => _accessibility ?? (_accessibility = MaterialResourceManager.GetCommonPath("icons/accessibility.svg"));
    public static string ArrowBack => _arrowBack ?? (_arrowBack = MaterialResourceManager.GetCommonPath("icons/arrow_back.svg"));
    public static string Menu => _menu ?? (_menu = MaterialResourceManager.GetCommonPath("icons/menu.svg"));
    public static string Refresh => _refresh ?? (_refresh = MaterialResourceManager.GetCommonPath("icons/refresh.svg"));
    public static string SwapVertical => _swapVertical ?? (_swapVertical = MaterialResourceManager.GetCommonPath("icons/swap_vertical.svg"));
    public static string Search => _search ?? (_search = MaterialResourceManager.GetCommonPath("icons/search.svg"));
    public static string CheckCircle => _checkCircle ?? (_checkCircle = MaterialResourceManager.GetCommonPath("icons/check_circle.svg"));
    public static string Settings => _settings ?? (_settings = MaterialResourceManager.GetCommonPath("icons/settings.svg"));
    public static string WifiOff => _wifiOff ?? (_wifiOff = MaterialResourceManager.GetCommonPath("icons/wifi_off.svg"));
    /// <summary>
    /// WifiOneBar and WifiTwoBar use digits in their file names, wifi_1_bar.svg and wifi_2_bar.svg.
    /// </summary>
    public static string WifiOneBar => _wifiOneBar ?? (_wifiOneBar = MaterialResourceManager.GetCommonPath("icons/wifi_1_bar.svg"));
    public static string WifiTwoBar => _wifiTwoBar ?? (_wifiTwoBar = MaterialResourceManager.GetCommonPath("icons/wifi_2_bar.svg"));
    public static string Wifi => _wifi ?? (_wifi = MaterialResourceManager.GetCommonPath("icons/wifi.svg"));
    /// <summary>
    /// SlideShow reads slideshow.svg, with no underscore, unlike the other multi-word names.
    /// </summary>
    public static string SlideShow => _slideShow ?? (_slideShow = MaterialResourceManager.GetCommonPath("icons/slideshow.svg"));
    public static string ArrowDropDown => _arrowDropDown ?? (_arrowDropDown = MaterialResourceManager.GetCommonPath("icons/arrow_drop_down.svg"));
    public static string ArrowDropUp => _arrowDropUp ?? (_arrowDropUp = MaterialResourceManager.GetCommonPath("icons/arrow_drop_up.svg"));
    public static string Tag => _tag ?? (_tag = MaterialResourceManager.GetCommonPath("icons/tag.svg"));
    public static string Timer => _timer ?? (_timer = MaterialResourceManager.GetCommonPath("icons/timer.svg"));
    public static string PlayCircle => _playCircle ?? (_playCircle = MaterialResourceManager.GetCommonPath("icons/play_circle.svg"));
    public static string SquareDot => _squareDot ?? (_squareDot = MaterialResourceManager.GetCommonPath("icons/square_dot.svg"));
    public static string IndicatorHome => _indicatorHome ?? (_indicatorHome = MaterialResourceManager.GetCommonPath("icons/indicator_home.svg"));
    /// <summary>
    /// A new icon needs both a backing field and a property in this same form. Its file must sit
    /// under icons/ in the resource subfolder, or the relative name is returned unchanged.
    /// </summary>
    public static string IndicatorPlus => _indicatorPlus ?? (_indicatorPlus = MaterialResourceManager.GetCommonPath("icons/indicator_plus.svg"));
}
