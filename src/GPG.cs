/*
 * Holds achievement identifier strings as constants in one static class, so callers can name each
 * achievement by a field instead of repeating its string. Each constant is a const, so its value
 * is compiled into every place that reads it.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public static class GPG
{
    public const string achievement_lets_pretend_it_was_tutorial = "ACHIEVEMENT_ID_PLACEHOLDER_1";
    public const string achievement_cthulhu_is_pleased = "ACHIEVEMENT_ID_PLACEHOLDER_2";
    public const string achievement_in_ras_realm = "ACHIEVEMENT_ID_PLACEHOLDER_3";
    public const string achievement_welcome_to_the_theater = "ACHIEVEMENT_ID_PLACEHOLDER_4";
    public const string achievement_123_ramzess_looking = "ACHIEVEMENT_ID_PLACEHOLDER_5";
    public const string achievement_take_my_heart_literally = "ACHIEVEMENT_ID_PLACEHOLDER_6";
    public const string achievement_its_hard_ok_its_hard = "ACHIEVEMENT_ID_PLACEHOLDER_7";
    public const string achievement_shiny_shiny_little_star = "ACHIEVEMENT_ID_PLACEHOLDER_8";
    public const string achievement_sun_tzu_says_hello = "ACHIEVEMENT_ID_PLACEHOLDER_9";
}
