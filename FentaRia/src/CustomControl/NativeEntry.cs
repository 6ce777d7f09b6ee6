using Xamarin.Forms;

namespace FentaRia.CustomControl
{
    /// <summary>
    /// Entry whose keyboard and background the platform renderer sets from these flags; all are
    /// off by default.
    /// </summary>
    public class NativeEntry : Entry
    {
        public static readonly BindableProperty IsAllLetersCapProperty =
        BindableProperty.Create(nameof(IsAllLetersCap), typeof(bool), typeof(NativeEntry), false);

        public static readonly BindableProperty IsOnlyNumbersProperty =
        BindableProperty.Create(nameof(IsOnlyNumbers), typeof(bool), typeof(NativeEntry), false);

        public static readonly BindableProperty IsCustomtPasswordProperty =
        BindableProperty.Create(nameof(IsCustomtPassword), typeof(bool), typeof(NativeEntry), false);

        public static readonly BindableProperty IsTxtSearchMemberProperty =
        BindableProperty.Create(nameof(IsTxtSearchMember), typeof(bool), typeof(NativeEntry), false);

        public static readonly BindableProperty IsOnlyDecimalProperty =
        BindableProperty.Create(nameof(IsOnlyDecimal), typeof(bool), typeof(NativeEntry), false);

        public static readonly BindableProperty IsHideBGProperty =
        BindableProperty.Create(nameof(IsHideBG), typeof(bool), typeof(NativeEntry), false);

        public static readonly BindableProperty IsShowBGProperty =
        BindableProperty.Create(nameof(IsShowBG), typeof(bool), typeof(NativeEntry), false);

        public bool IsAllLetersCap
        {
            get { return (bool)GetValue(IsAllLetersCapProperty); }
            set { SetValue(IsAllLetersCapProperty, value); }
        }

        public bool IsOnlyNumbers
        {
            get { return (bool)GetValue(IsOnlyNumbersProperty); }
            set { SetValue(IsOnlyNumbersProperty, value); }
        }

        public bool IsCustomtPassword
        {
            get { return (bool)GetValue(IsCustomtPasswordProperty); }
            set { SetValue(IsCustomtPasswordProperty, value); }
        }

        public bool IsTxtSearchMember
        {
            get { return (bool)GetValue(IsTxtSearchMemberProperty); }
            set { SetValue(IsTxtSearchMemberProperty, value); }
        }

        public bool IsOnlyDecimal
        {
            get { return (bool)GetValue(IsOnlyDecimalProperty); }
            set { SetValue(IsOnlyDecimalProperty, value); }
        }

        public bool IsHideBG
        {
            get { return (bool)GetValue(IsHideBGProperty); }
            set { SetValue(IsHideBGProperty, value); }
        }

        public bool IsShowBG
        {
            get { return (bool)GetValue(IsShowBGProperty); }
            set { SetValue(IsShowBGProperty, value); }
        }
    }
}
