/// <summary>
/// Lists easing curves by family (Linear, Back, Bounce, Circular, Cubic, Elastic, Exponential,
/// Quadratic, Quartic, Quintic, Sine), each family except Linear in In, InOut, Out and OutIn forms.
/// Values run without gaps from 1 to 41, so the default value 0 matches no member.
/// </summary>
public enum UTweenEaseType
{
    LinearNone = 1,
    BackIn = 2,
    BackInOut = 3,
    BackOut = 4,
    BackOutIn = 5,
    BounceIn = 6,
    BounceInOut = 7,
    BounceOut = 8,
    BounceOutIn = 9,
    CircularIn = 10,
    CircularInOut = 11,
    CircularOut = 12,
    CircularOutIn = 13,
    CubicIn = 14,
    CubicInOut = 15,
    CubicOut = 16,
    CubicOutIn = 17,
    ElasticIn = 18,
    ElasticInOut = 19,
    ElasticOut = 20,
    ElasticOutIn = 21,
    ExponentialIn = 22,
    ExponentialInOut = 23,
    ExponentialOut = 24,
    ExponentialOutIn = 25,
    QuadraticIn = 26,
    QuadraticInOut = 27,
    QuadraticOut = 28,
    QuadraticOutIn = 29,
    QuarticIn = 30,
    QuarticInOut = 31,
    QuarticOut = 32,
    QuarticOutIn = 33,
    QuinticIn = 34,
    QuinticInOut = 35,
    QuinticOut = 36,
    QuinticOutIn = 37,
    SineIn = 38,
    SineInOut = 39,
    SineOut = 40,
    SineOutIn = 41,
};
