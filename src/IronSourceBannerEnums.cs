/*
 * Banner position and size values; using TABLET_BANNER gives an Obsolete warning.
 */
using System;

public enum IronSourceBannerPosition
{
	TOP = 1,
	BOTTOM = 2
}
public enum IronSourceBannerSize
{
	BANNER = 1,
	LARGE_BANNER = 2,
	RECTANGLE_BANNER = 3,
	[Obsolete]
	TABLET_BANNER = 4,
	SMART_BANNER = 5
}
