/*
 * Enums for the mobile ads API and the Chartboost SDK, covering ad placement, gender, native ad
 * type, purchase outcome, click errors, level types and status bar behavior. Each namespace block
 * holds exactly one enum.
 */
namespace GoogleMobileAds.Api {
    public enum AdPosition {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
    }
}

namespace GoogleMobileAds.Api {
    public enum Gender {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}

namespace GoogleMobileAds.Api {
    public enum NativeAdType {
        CustomTemplate = 0,
    }
}

namespace GoogleMobileAds.Api {
    public enum PurchaseResolutionType {
        Failure = 0,
        Success = 1,
        Cancelled = 2,
        InvalidProduct = 3,
    }
}

namespace ChartboostSDK {
    public enum CBClickError {
        UriInvalid = 0,
        UriUnrecognized = 1,
        AgeGateFailure = 2,
        Internal = 3,
    }
}

namespace ChartboostSDK {
    public enum CBLevelType {
        /// <summary>
        /// Numbering starts at 1, so a default-initialized CBLevelType holds 0, which matches no
        /// member.
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA = 2,
        CHARACTER_LEVEL = 3,
        OTHER_SEQUENTIAL = 4,
        OTHER_NONSEQUENTIAL = 5,
    }
}

namespace ChartboostSDK {
    public enum CBStatusBarBehavior {
        Ignore = 0,
        RespectButtons = 1,
        Respect = 2,
    }
}
