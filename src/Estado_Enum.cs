using UnityEngine;

/// <summary>
/// Enumerador de estados de tela
/// </summary>
public enum Estado_Enum
{

    /// <summary>
    /// Screen states, declared in order from start through use to end.
    /// </summary>
    INICIAL,
    EMUSO,
    FIM

}
