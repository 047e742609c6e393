/// <summary>
/// Holds the Play Games achievement and leaderboard id strings as constants. Two courses of
/// eighteen holes each get their own leaderboard. GetLeaderboardId turns a course and hole pair
/// into one of those ids by folding the pair into a single number and switching on it. Callers
/// outside this class pass the achievement constants directly. The leaderboard constants are
/// reached either directly or through the lookup.
/// </summary>
public static class GPGSIds {
 /// <summary>
 /// Achievement ids, passed to PlayServices.UnlockAchievement by the game code when the matching
 /// condition is met on winning a hole or opening the ball menu.
 /// </summary>
 public const string achievement_beginner = "ACHIEVEMENT_BEGINNER_ID";
 public const string achievement_semipro = "ACHIEVEMENT_SEMIPRO_ID";
 public const string achievement_pro = "ACHIEVEMENT_PRO_ID";
 public const string achievement_holeinone = "ACHIEVEMENT_HOLEINONE_ID";
 public const string achievement_collector = "ACHIEVEMENT_COLLECTOR_ID";
 /// <summary>
 /// Leaderboard ids, one per hole. The number after "course_" is one-based here, while
 /// GetLeaderboardId takes a zero-based course.
 /// </summary>
 public const string leaderboard_course_1__hole_1 = "LEADERBOARD_COURSE_1_HOLE_1_ID";
 public const string leaderboard_course_1__hole_2 = "LEADERBOARD_COURSE_1_HOLE_2_ID";
 public const string leaderboard_course_1__hole_3 = "LEADERBOARD_COURSE_1_HOLE_3_ID";
 public const string leaderboard_course_1__hole_4 = "LEADERBOARD_COURSE_1_HOLE_4_ID";
 public const string leaderboard_course_1__hole_5 = "LEADERBOARD_COURSE_1_HOLE_5_ID";
 public const string leaderboard_course_1__hole_6 = "LEADERBOARD_COURSE_1_HOLE_6_ID";
 public const string leaderboard_course_1__hole_7 = "LEADERBOARD_COURSE_1_HOLE_7_ID";
 public const string leaderboard_course_1__hole_8 = "LEADERBOARD_COURSE_1_HOLE_8_ID";
 public const string leaderboard_course_1__hole_9 = "LEADERBOARD_COURSE_1_HOLE_9_ID";
 public const string leaderboard_course_1__hole_10 = "LEADERBOARD_COURSE_1_HOLE_10_ID";
 public const string leaderboard_course_1__hole_11 = "LEADERBOARD_COURSE_1_HOLE_11_ID";
 public const string leaderboard_course_1__hole_12 = "LEADERBOARD_COURSE_1_HOLE_12_ID";
 public const string leaderboard_course_1__hole_13 = "LEADERBOARD_COURSE_1_HOLE_13_ID";
 public const string leaderboard_course_1__hole_14 = "LEADERBOARD_COURSE_1_HOLE_14_ID";
 public const string leaderboard_course_1__hole_15 = "LEADERBOARD_COURSE_1_HOLE_15_ID";
 public const string leaderboard_course_1__hole_16 = "LEADERBOARD_COURSE_1_HOLE_16_ID";
 public const string leaderboard_course_1__hole_17 = "LEADERBOARD_COURSE_1_HOLE_17_ID";
 public const string leaderboard_course_1__hole_18 = "LEADERBOARD_COURSE_1_HOLE_18_ID";
 public const string leaderboard_course_2__hole_1 = "LEADERBOARD_COURSE_2_HOLE_1_ID";
 public const string leaderboard_course_2__hole_2 = "LEADERBOARD_COURSE_2_HOLE_2_ID";
 public const string leaderboard_course_2__hole_3 = "LEADERBOARD_COURSE_2_HOLE_3_ID";
 public const string leaderboard_course_2__hole_4 = "LEADERBOARD_COURSE_2_HOLE_4_ID";
 public const string leaderboard_course_2__hole_5 = "LEADERBOARD_COURSE_2_HOLE_5_ID";
 public const string leaderboard_course_2__hole_6 = "LEADERBOARD_COURSE_2_HOLE_6_ID";
 public const string leaderboard_course_2__hole_7 = "LEADERBOARD_COURSE_2_HOLE_7_ID";
 public const string leaderboard_course_2__hole_8 = "LEADERBOARD_COURSE_2_HOLE_8_ID";
 public const string leaderboard_course_2__hole_9 = "LEADERBOARD_COURSE_2_HOLE_9_ID";
 public const string leaderboard_course_2__hole_10 = "LEADERBOARD_COURSE_2_HOLE_10_ID";
 public const string leaderboard_course_2__hole_11 = "LEADERBOARD_COURSE_2_HOLE_11_ID";
 public const string leaderboard_course_2__hole_12 = "LEADERBOARD_COURSE_2_HOLE_12_ID";
 public const string leaderboard_course_2__hole_13 = "LEADERBOARD_COURSE_2_HOLE_13_ID";
 public const string leaderboard_course_2__hole_14 = "LEADERBOARD_COURSE_2_HOLE_14_ID";
 public const string leaderboard_course_2__hole_15 = "LEADERBOARD_COURSE_2_HOLE_15_ID";
 public const string leaderboard_course_2__hole_16 = "LEADERBOARD_COURSE_2_HOLE_16_ID";
 public const string leaderboard_course_2__hole_17 = "LEADERBOARD_COURSE_2_HOLE_17_ID";
 public const string leaderboard_course_2__hole_18 = "LEADERBOARD_COURSE_2_HOLE_18_ID";

 /// <summary>
 /// Treats course as zero-based and hole as one-based. Only compound values from 1 to 36 match a
 /// case. Anything else, such as a negative course or a course beyond the second, falls through to
 /// the empty string.
 /// </summary>
 public static string GetLeaderboardId(int course, int hole) {
  // Worked example: course 0, hole 5 gives 0 * 18 + 5 = 5, the course-one hole-five board. Course
  // 1, hole 3 gives 18 + 3 = 21, the course-two hole-three board. Course 0, hole 18 and course 1,
  // hole 0 both give 18.
  int compoundValue = course * 18 + hole;
  switch (compoundValue) {
   case 1:
    return leaderboard_course_1__hole_1;
   case 2:
    return leaderboard_course_1__hole_2;
   case 3:
    return leaderboard_course_1__hole_3;
   case 4:
    return leaderboard_course_1__hole_4;
   case 5:
    return leaderboard_course_1__hole_5;
   case 6:
    return leaderboard_course_1__hole_6;
   case 7:
    return leaderboard_course_1__hole_7;
   case 8:
    return leaderboard_course_1__hole_8;
   case 9:
    return leaderboard_course_1__hole_9;
   case 10:
    return leaderboard_course_1__hole_10;
   case 11:
    return leaderboard_course_1__hole_11;
   case 12:
    return leaderboard_course_1__hole_12;
   case 13:
    return leaderboard_course_1__hole_13;
   case 14:
    return leaderboard_course_1__hole_14;
   case 15:
    return leaderboard_course_1__hole_15;
   case 16:
    return leaderboard_course_1__hole_16;
   case 17:
    return leaderboard_course_1__hole_17;
   case 18:
    return leaderboard_course_1__hole_18;
   case 19:
    return leaderboard_course_2__hole_1;
   case 20:
    return leaderboard_course_2__hole_2;
   case 21:
    return leaderboard_course_2__hole_3;
   case 22:
    return leaderboard_course_2__hole_4;
   case 23:
    return leaderboard_course_2__hole_5;
   case 24:
    return leaderboard_course_2__hole_6;
   case 25:
    return leaderboard_course_2__hole_7;
   case 26:
    return leaderboard_course_2__hole_8;
   case 27:
    return leaderboard_course_2__hole_9;
   case 28:
    return leaderboard_course_2__hole_10;
   case 29:
    return leaderboard_course_2__hole_11;
   case 30:
    return leaderboard_course_2__hole_12;
   case 31:
    return leaderboard_course_2__hole_13;
   case 32:
    return leaderboard_course_2__hole_14;
   case 33:
    return leaderboard_course_2__hole_15;
   case 34:
    return leaderboard_course_2__hole_16;
   case 35:
    return leaderboard_course_2__hole_17;
   case 36:
    return leaderboard_course_2__hole_18;

  }
  // The empty string is the result for any pair outside the two-course range. Callers get no
  // exception and must check for it themselves.
  return string.Empty;
 }

}
