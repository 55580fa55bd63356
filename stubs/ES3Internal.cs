// Stand-in for the Easy Save library, which no registry serves: src/ only names it in `using` lines.
namespace ES3Internal { }
