CREATE TABLE IF NOT EXISTS Categories (
    Id GUID NOT NULL PRIMARY KEY,
    Name TEXT NOT NULL,
    IdParentCategory GUID NULL,
    IdUser GUID NOT NULL
);

CREATE TABLE IF NOT EXISTS Bookmarks (
    Id GUID NOT NULL PRIMARY KEY,
    URL TEXT,
    Rating INTEGER,
    NrVisits INTEGER,
    CheckUrl BOOLEAN,
    ShortDescription TEXT,
    LongDescription TEXT,
    SupportEmail TEXT,
    IdCategory GUID,
    Name TEXT NOT NULL,
    LastAccess DATETIME,
    Username TEXT,
    Password TEXT,
    AuthenticationData TEXT
);

CREATE TABLE IF NOT EXISTS BestSites (
    Id GUID NOT NULL PRIMARY KEY,
    IdBookmark GUID NOT NULL,
    Name TEXT NOT NULL
);
