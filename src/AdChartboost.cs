/*
 * Declares the fixed value sets for ad settings: month, banner size, vertical and horizontal
 * screen anchoring, gender, orientation, and a dark or light mockup style.
 */
using UnityEngine;

public enum AdMonth {
		JANUARY,
		FEBRUARY,
		MARCH,
		APRIL,
		MAY,
		JUNE,
		JULY,
		AUGUST,
		SEPTEMBER,
		OCTOBER,
		NOVEMBER,
		DECEMBER}

public enum AdSize {
		BANNER, 
		IAB_MRECT,
		IAB_BANNER,
		IAB_LEADERBOARD,
		SMART_BANNER}

public enum AdVerticalPosition {
		CENTER_VERTICAL, 
		TOP,
		BOTTOM}
		
		
public enum AdHorizontalPosition {
		CENTER_HORIZONTAL, 
		LEFT,
		RIGHT}

public enum AdGender {
		UNKNOWN, 
		MALE,
		FEMALE}

public enum AdOrientation {
		HORIZONTAL, 
		VERTICAL}		
		
public enum AdMockupStyle {
		DARK, 
		LIGHT}
