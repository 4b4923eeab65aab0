/* Stand-in for pverify.dll, the product key verifier behind frmProductKey.IsKeyValid. It keeps
 * the licence check in force: no key is ever accepted. It always returns 0, which
 * frmProductKey.GetProductType turns into ProductKeyType.Express (the first value, 0). Mono loads
 * it as libpverify.so from the designer's folder. */

int IsKeyValid(const char *key)
{
    (void)key;
    return 0;
}
