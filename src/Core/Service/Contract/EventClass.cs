/*
 * Serializable severity levels, numbered from zero: Information, Warning, then Error.
 */
using System;

namespace GTA.Core.Service.Contract
{
    [Serializable]
    public enum EventClass
    {
        Information = 0,
        Warning,
        Error
    }
}
