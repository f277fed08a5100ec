/*
 * Holds the sound settings that the audio manager reads: one curve that maps listener distance to
 * volume, one curve for engine pitch, and a set of named clip references, each with its own volume
 * scale.
 */
using UnityEngine;

// Audio Reference
public class AudioReference : ScriptableObject
{
	/// <summary>
	/// Maps the distance from a virtual listener to a volume. Results are clamped to 0..1, and a
	/// result of exactly 0 keeps a fixed-point sound from being played at all.
	/// </summary>
	public AnimationCurve	m_AttenuateCurve;
	public AnimationCurve	m_EngineAudioPitchCurve;
	
	/// <summary>
	/// Music references are suited to PlayBGM with an AudioClipReference, where the caller's volume
	/// is multiplied by the reference's m_VolumeScale.
	/// </summary>
	public AudioClipReference	music_bombitkart_lose;
	public AudioClipReference	music_bombitkart_menu;
	public AudioClipReference	music_bombitkart_select;
	public AudioClipReference	music_bombitkart_win;
	public AudioClipReference	music_bombitkart_world1;
	public AudioClipReference	music_bombitkart_world2;
	/// <summary>
	/// Each sound effect entry pairs a clip with a volume scale; the manager's PlaySound overloads
	/// that take a reference apply that scale on top of distance attenuation.
	/// </summary>
	public AudioClipReference	sfx1_menubutton_shuttling;
	public AudioClipReference	sfx1_menu_press;
	public AudioClipReference	sfx1_menu_touch;
	public AudioClipReference	sfx1_other_click;
	public AudioClipReference	sfx2_toggle_press;
	public AudioClipReference	sfx2_toggle_touch;
	public AudioClipReference	sfx3_stamp;
	public AudioClipReference	sfx4_gift;
	public AudioClipReference	sfx5_mission_unlock;
	public AudioClipReference	sfx6_purchase;
	public AudioClipReference	sfx7_unable_purchase;
	public AudioClipReference	sfx8_beep;
	public AudioClipReference	sfx8_leave_ground;
	public AudioClipReference	sfx8_normal_speed;
	public AudioClipReference	sfx8_speed_down;
	public AudioClipReference	sfx8_speed_up;
	public AudioClipReference	sfx9_brake_loop;
	public AudioClipReference	sfx10_kart_knock;
	public AudioClipReference	sfx11_boost;
	public AudioClipReference	sfx12_whirl;
	public AudioClipReference	sfx13_drift;
	public AudioClipReference	sfx14_bubble;
	public AudioClipReference	sfx15_random_item;
	public AudioClipReference	sfx16_random_item_get;
	public AudioClipReference	sfx17_throw_item;
	public AudioClipReference	sfx18_throw_JIB;
	public AudioClipReference	sfx19_trigger_JIB;
	public AudioClipReference	sfx20_launch_rocket;
	public AudioClipReference	sfx21_rocket_loop;
	public AudioClipReference	sfx22_rocket_warning;
	public AudioClipReference	sfx23_throw_smoke;
	public AudioClipReference	sfx24_trigger_smoke;
	public AudioClipReference	sfx25_bomb_explode;
	public AudioClipReference	sfx26_laser_gun;
	public AudioClipReference	sfx27_magic_carpet_start;
	public AudioClipReference	sfx28_magic_carpet_loop;
	public AudioClipReference	sfx29_invic_star_loop;
	public AudioClipReference	sfx30_get_gold;
	public AudioClipReference	sfx31_snow_ball_broke;
	/// <summary>
	/// WhaleAudioManager reads only the clips of this entry and the next one, using its own volume
	/// scale instead of theirs.
	/// </summary>
	public AudioClipReference	sfx32_leave_water;
	public AudioClipReference	sfx33_enter_water;
	public AudioClipReference	sfx34_ice_block_broke;
	public AudioClipReference	sfx35_count_down_go;
	public AudioClipReference	sfx35_count_down_ready;
	public AudioClipReference	sfx36_glide_loop;
	public AudioClipReference	sfx37_glider_expand;
	public AudioClipReference	sfx38_glider_end;
	public AudioClipReference	sfx39_cable_loop;
	public AudioClipReference	sfx40_time_count_down;
}
