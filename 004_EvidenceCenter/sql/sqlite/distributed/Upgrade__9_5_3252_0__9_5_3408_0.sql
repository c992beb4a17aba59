UPDATE DbVersion SET Major = 9, Minor = 5, Build = 3408;
