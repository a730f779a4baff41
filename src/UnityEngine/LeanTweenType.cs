  /*
   * Declares settings-screen tween states and a parameterless void callback delegate.
   */
  using UnityEngine;
  
  namespace UnityEngine
  {
  public enum LEANTWEEN_STATES { NONE, SETTINGS_BG, SETTINGS_CLOSE };
  public delegate void CurrentState();
  }
