/*
 * Declares two delegates; LoadFinish takes an optional Action defaulting to null.
 */
using System;

public delegate void SocketConnected();

public delegate void LoadFinish(Action evt = null);
