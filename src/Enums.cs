/// <summary>
/// Standalone enums for alignment, orientation, banner position, control and game modes, HUD
/// direction and account names. Every member has an explicit value; ControlMode starts at 1, so its
/// default 0 has no name.
/// </summary>
public enum AMPosition {
    Top = 0,
    Bottom = 1,
}
public enum AccountName {
    JalvaNex = 0,
    GarleTec = 1,
    BrameFen = 2,
    TalriZa = 3,
    BrataLio = 4,
    SelvaLin = 5,
    RenbeBex = 6,
}
public enum ControlMode {
    simple = 1,
    touch = 2,
}
public enum GameType {
    Game3D = 0,
    Game2D = 1,
}
public enum KGFAlignmentHorizontal {
    Left = 0,
    Middle = 1,
    Right = 2,
}
public enum KGFAlignmentVertical {
    Top = 0,
    Middle = 1,
    Bottom = 2,
}
public enum KGFOrientation {
    Horizontal = 0,
    Vertical = 1,
}
public enum TypeHud {
    Increasing = 0,
    Decreasing = 1,
}
