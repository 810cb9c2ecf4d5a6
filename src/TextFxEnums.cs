/*
 * Enumerations for text effect settings. They cover the kind of action, whether letters, words or
 * lines are animated as units, game or real time, easing curves, which letters to animate,
 * playback states, looping, anchors and how values progress.
 */
using UnityEngine;

public enum ACTION_TYPE
{
    ANIM_SEQUENCE = 0,
    BREAK = 1
}

public enum AnimatePerOptions
{
    LETTER = 0,
    WORD = 1,
    LINE = 2
}

public enum AnimationTime
{
    GAME_TIME = 0,
    REAL_TIME = 1
}

/// <summary>
/// After Linear at 0, each curve has four forms, Out, In, InOut and OutIn, numbered in a row. Quad
/// takes 1 to 4, and Back takes 37 to 40.
/// </summary>
public enum EasingEquation
{
    Linear = 0,
    QuadEaseOut = 1,
    QuadEaseIn = 2,
    QuadEaseInOut = 3,
    QuadEaseOutIn = 4,
    ExpoEaseOut = 5,
    ExpoEaseIn = 6,
    ExpoEaseInOut = 7,
    ExpoEaseOutIn = 8,
    CubicEaseOut = 9,
    CubicEaseIn = 10,
    CubicEaseInOut = 11,
    CubicEaseOutIn = 12,
    QuartEaseOut = 13,
    QuartEaseIn = 14,
    QuartEaseInOut = 15,
    QuartEaseOutIn = 16,
    QuintEaseOut = 17,
    QuintEaseIn = 18,
    QuintEaseInOut = 19,
    QuintEaseOutIn = 20,
    CircEaseOut = 21,
    CircEaseIn = 22,
    CircEaseInOut = 23,
    CircEaseOutIn = 24,
    SineEaseOut = 25,
    SineEaseIn = 26,
    SineEaseInOut = 27,
    SineEaseOutIn = 28,
    ElasticEaseOut = 29,
    ElasticEaseIn = 30,
    ElasticEaseInOut = 31,
    ElasticEaseOutIn = 32,
    BounceEaseOut = 33,
    BounceEaseIn = 34,
    BounceEaseInOut = 35,
    BounceEaseOutIn = 36,
    BackEaseOut = 37,
    BackEaseIn = 38,
    BackEaseInOut = 39,
    BackEaseOutIn = 40
}

/// <summary>
/// The first-letter and last-letter choices each cover the whole text, its words and its lines.
/// CUSTOM sits at 7, and the word and line picks run from 8 to 13.
/// </summary>
public enum LETTERS_TO_ANIMATE
{
    ALL_LETTERS = 0,
    FIRST_LETTER = 1,
    FIRST_LETTER_WORDS = 2,
    FIRST_LETTER_LINES = 3,
    LAST_LETTER = 4,
    LAST_LETTER_WORDS = 5,
    LAST_LETTER_LINES = 6,
    CUSTOM = 7,
    FIRST_WORD = 8,
    LAST_WORD = 9,
    NTH_WORD = 10,
    FIRST_LINE = 11,
    LAST_LINE = 12,
    NTH_LINE = 13
}

public enum LETTER_ANIMATION_STATE
{
    PLAYING = 0,
    STOPPED = 1,
    WAITING = 2
}

public enum LOOP_TYPE
{
    LOOP = 0,
    LOOP_REVERSE = 1
}

public enum OBJ_POS
{
    CENTER = 0,
    TOP_LEFT = 1,
    TOP_RIGHT = 2,
    BOTTOM_RIGHT = 3,
    BOTTOM_LEFT = 4
}

public enum ON_FINISH_ACTION
{
    NONE = 0,
    DISABLE_OBJECT = 1,
    DESTROY_OBJECT = 2,
    RESET_ANIMATION = 3
}

public enum PARTICLE_EFFECT_TYPE
{
    SHURIKEN = 0,
    LEGACY = 1
}

public enum PLAY_ITEM_ASSIGNMENT
{
    PER_LETTER = 0,
    CUSTOM = 1
}

public enum PLAY_ITEM_EVENTS
{
    ON_START = 0,
    ON_FINISH = 1
}

public enum TRANSFORM_SPACE
{
    LOCAL = 0,
    WORLD = 1
}

public enum TextDisplayAxis
{
    HORIZONTAL = 0,
    VERTICAL = 1
}

/// <summary>
/// The first nine anchors go row by row, upper, middle and lower, and each row runs left, center
/// and right. The baseline anchors follow from 9.
/// </summary>
public enum TextfxTextAnchor
{
    UpperLeft = 0,
    UpperCenter = 1,
    UpperRight = 2,
    MiddleLeft = 3,
    MiddleCenter = 4,
    MiddleRight = 5,
    LowerLeft = 6,
    LowerCenter = 7,
    LowerRight = 8,
    BaselineCenter = 9,
    BaselineLeft = 10,
    BaselineRight = 11
}

public enum ValueProgression
{
    Constant = 0,
    Random = 1,
    Eased = 2,
    EasedCustom = 3
}
