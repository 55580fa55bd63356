/*
 * Declares request_callback, a delegate that receives one request_result argument.
 */
using DG.Tweening;

public delegate void request_callback(request_result rr);
